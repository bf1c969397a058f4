// Plays the engine's part: builds a scene from the game's real classes and runs its frames through
// the stand-in's frame loop.
//   dotnet run --project example [-- PLAYER_RACE COMPUTER_RACE AI_LEVEL SECONDS]   races: 0 human, 1 elves, 2 orcs
//   dotnet run --project example -- scores URL
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;

// Builds and runs one of two scenes from code. With "scores" first it sets up a leaderboard and
// steps frames until rows or an error arrive. Otherwise it builds a battle between a player castle
// at x 0 and a computer castle at x 5000, both given one price table, and steps 0.1 s frames until
// GameOver ends it. The battle prints gold, mana and unit counts every ten seconds, then the
// result, the results screen and the HP bars of the last frame.
if (args.Length > 0 && args[0] == "scores")
{
	Scores(args.Length > 1 ? args[1] : "127.0.0.1:8765/back.php");
	return;
}
// Missing arguments give a Human player against an Orcs computer at AI level 1 for 120 seconds;
// race numbers also index the races array in Battle, so only 0 to 2 work.
int playerRace = args.Length > 0 ? int.Parse(args[0]) : 0;
int computerRace = args.Length > 1 ? int.Parse(args[1]) : 2;
int aiLevel = args.Length > 2 ? int.Parse(args[2]) : 1;
float seconds = args.Length > 3 ? float.Parse(args[3]) : 120;
Battle(playerRace, computerRace, aiLevel, seconds);

// Scene data: what the battle scene holds in its inspector.
static void Prices(dynamic ai)
{
	// Takes dynamic so one routine can fill both PlayerProduce and EnemySkillAI through their
	// shared member names; all three races get the same twelve-entry tables, and CopyTo throws if
	// a target array is shorter.
	int[] research = { 0, 100, 150, 150, 200, 250, 120, 150, 200, 300, 300, 400 };
	int[] make = { 50, 60, 40, 40, 120, 160, 70, 100, 60, 0, 0, 0 };
	float[] researchTime = { 0, 10, 20, 20, 25, 30, 15, 20, 25, 30, 30, 30 };
	float[] makeTime = { 6, 8, 10, 10, 12, 14, 9, 16, 10, 10, 10, 10 };
	foreach (int[] a in new int[][] { ai.Human_skillPrice, ai.Elves_skillPrice, ai.Orcs_skillPrice }) research.CopyTo(a, 0);
	foreach (int[] a in new int[][] { ai.Human_skillMakePrice, ai.Elves_skillMakePrice, ai.Orcs_skillMakePrice }) make.CopyTo(a, 0);
	foreach (float[] a in new float[][] { ai.Human_max_time, ai.Elves_max_time, ai.Orcs_max_time }) researchTime.CopyTo(a, 0);
	foreach (float[] a in new float[][] { ai.Human_max_maketime, ai.Elves_max_maketime, ai.Orcs_max_maketime }) makeTime.CopyTo(a, 0);
	for (int i = 0; i < 12; i++) ai.skillunlock[i] = 1;
	ai.EarlierStage = new[] { 50, 70, 85, 92, 97, 100 };
	ai.MidStage = new[] { 30, 35, 60, 80, 92, 100 };
	ai.LaterStage = new[] { 20, 30, 55, 75, 90, 100 };
	ai.SetSkill1Time = 20;
	ai.SetSkill2Time = 30;
	ai.SetSkill3Time = 40;
}

static GameObject Child(GameObject parent, string name)
{
	GameObject go = new GameObject(name);
	if (parent != null) go.transform.parent = parent.transform;
	return go;
}

static T Add<T>(GameObject parent, string name) where T : Component, new()
{
	return Child(parent, name).AddComponent<T>();
}

static EnemyAI Unit(string name, int enemyId, float x, float hp)
{
	GameObject go = Child(null, name);
	// Tagged "Player" because initGame, EnemyAI.changepath and Units find units and castles by
	// that tag; maxHp and curHp start equal.
	go.tag = "Player";
	go.AddComponent<Renderer>();
	go.AddComponent<Collider>().bounds.size = new Vector3(40, 60, 0);
	go.transform.position = new Vector3(x, 0, 0);
	EnemyAI unit = go.AddComponent<EnemyAI>();
	unit.EnemyID = enemyId;
	unit.curHp = unit.maxHp = hp;
	return unit;
}

// Prefabs per race and slot: 0 peasant, 1-4 fighters, then skills, the last a tower.
static GameObject[] RacePrefabs(string race, int count)
{
	string[] names = { "peasant", "near", "far", "assist", "large" };
	GameObject[] prefabs = new GameObject[count];
	for (int i = 0; i < count; i++)
	{
		GameObject go;
		// Slots 0-4 get EnemyID equal to the slot and HP 60 + 40 * slot: peasant 60, near 100, far
		// 140, assist 180, large 220.
		if (i < 5) go = Unit(race + " " + names[i], i, 0, 60 + 40 * i).gameObject;
		else if (i == count - 1)
		{
			// The tower is EnemyID 5; IsInitPath false makes changepath keep its position instead
			// of moving it onto its castle.
			EnemyAI tower = Unit(race + " tower", 5, 0, 300);
			tower.IsInitPath = false;
			go = tower.gameObject;
		}
		else
		{
			// The slots in between are skill effects: 5-7 for Human and Orcs (9 slots), 5-8 for
			// Elves (10).
			go = Child(null, race + " skill " + i);
			go.AddComponent<PlayerSkillAI>();
		}
		prefabs[i] = FrameLoop.MakePrefab(go);
	}
	return prefabs;
}

static void Battle(int playerRace, int computerRace, int aiLevel, float seconds)
{
	string[] races = { "Human", "Elves", "Orcs" };
	FrameLoop.Clear(1);
	GameManager.PlayerSelectForce = playerRace;
	GameManager.EnenmySelectForce = computerRace;
	GameManager.EnenmyAILevel = aiLevel;
	// First level of the player's race: Human 1, Elves 11, Orcs 21.
	GUIControler.GameSelectLevel = playerRace * 10 + 1;
	MiPayControler.payPrece[0] = 6;

	GameObject cam = Child(null, "Main Camera");
	// The tag and Camera let Camera.mainCamera find this object, and CastleAI.Start looks up
	// initGame there, so initGame must sit on it.
	cam.tag = "MainCamera";
	cam.AddComponent<Camera>();
	cam.AddComponent<GameManager>();
	initGame init = cam.AddComponent<initGame>();
	init.HumanPrefab = RacePrefabs("Human", 9);
	init.ElvesPrefab = RacePrefabs("Elves", 10);
	init.OrcsPrefab = RacePrefabs("Orcs", 9);
	init.OrcsSkull = FrameLoop.MakePrefab(Unit("Orcs skull", 1, 0, 30).gameObject);
	init.MapEnd = Child(null, "MapEnd");
	init.MapEnd.transform.position = new Vector3(5200, 0, 0);
	init.GameParentPanel = Child(null, "GameParentPanel").transform;
	cam.AddComponent<DrawEnemyHP>().mat = new Material();
	for (int i = 0; i < 4; i++)
	{
		// Four bases tagged "Tower" at x 5050, 5150, 5250 and 5350, past the computer castle.
		GameObject towerBase = Child(null, "TowerBase" + i);
		towerBase.tag = "Tower";
		towerBase.AddComponent<Renderer>();
		towerBase.AddComponent<TowerBaseControler>();
		towerBase.transform.position = new Vector3(5050 + 100 * i, 120, 5);
	}

	GameGUIControler gui = Child(null, "GameGUIControler").AddComponent<GameGUIControler>();
	gui.GameRunUI = Child(gui.gameObject, "GameRun_Group");
	gui.PauseUI = Child(gui.gameObject, "PausePanel");
	gui.SkillUI = Child(gui.gameObject, "SkillPanel");
	gui.PauseUI.SetActiveRecursively(false);
	gui.SkillUI.SetActiveRecursively(false);
	gui.DialogPrefab = FrameLoop.MakePrefab(Dialog());
	Child(null, "AdsManager").AddComponent<MiPayControler>();

	// Force 0 is the player and 1 the computer; CastleAI uses it to pick whose peasant count pays
	// that castle.
	CastleAI player = Castle(0, 0);
	CastleAI computer = Castle(1, 5000);
	PlayerProduce playerAI = player.gameObject.AddComponent<PlayerProduce>();
	Prices(playerAI);
	playerAI.EnemySelectRace = playerRace;
	playerAI.ProducePlace = Child(null, "PlayerGate").transform;
	playerAI.ProducePlace.position = new Vector3(150, 0, 0);
	EnemySkillAI computerAI = computer.gameObject.AddComponent<EnemySkillAI>();
	Prices(computerAI);
	computerAI.EnemySelectRace = computerRace;

	PlayingGUIManager playing = gui.GameRunUI.AddComponent<PlayingGUIManager>();
	playing.playercastle = player;
	// Copying the Human row is enough because Prices gives every race the same make prices.
	Array.Copy(playerAI.Human_skillMakePrice, playing.skillMakePrice, 12);
	for (int i = 0; i < 4; i++) SkillButton(gui.GameRunUI, i);

	GameOver over = Child(null, "GameOver").AddComponent<GameOver>();
	over.GamePassStype = 1;
	over.GamePassParameter = seconds;
	over.GameRunUI = gui.GameRunUI;
	over.playercastle = player;
	over.enemycastle = computer;
	GamePassControler pass = Results(gui.gameObject);
	gui.GamePassUI = pass.gameObject;

	GameObject music = Child(null, "BattleMusic");
	GameMusicAudioContronler track = music.AddComponent<GameMusicAudioContronler>();
	track.BackGroundSource = music.AddComponent<AudioSource>();
	for (int i = 0; i < 3; i++) track.BackGroundClip[i] = new AudioClip { name = races[i] + " theme" };

	Console.WriteLine($"Battle: player {races[playerRace]} vs computer {races[computerRace]} (AI level {aiLevel}), survive {seconds} s");
	float time = 0;
	while (!GameOver.IsGameOver)
	{
		FrameLoop.Step(0.1f);
		time += 0.1f;
		// Adding 0.1f drifts, so after 100 steps time sits just above or below 10; testing for a
		// remainder within 0.05 of 0 or of 10 prints once per ten seconds.
		if (Math.Abs(time % 10) < 0.05f || Math.Abs(time % 10 - 10) < 0.05f)
			Console.WriteLine($"t={time,4:0}s  player gold {player.playerGolds,5:0} mp {player.playerMp,4:0} {Units(0)}\n        computer gold {computer.playerGolds,5:0} mp {computer.playerMp,4:0} {Units(1)}");
	}
	// Keeps stepping after the end so the results screen and its GameWin timers (1.5 s each by
	// default) can advance before they are printed.
	FrameLoop.Run(3.5f, 0.1f);

	Console.WriteLine($"Result: {(GameOver.GameOverIsWin ? "win" : "loss")} after {GameOver.GameTime:0.0} s; music: {string.Join(", ", track.BackGroundSource.Calls)}");
	Console.WriteLine("Results screen:");
	foreach (UILabel label in pass.GetComponentsInChildren<UILabel>()) Console.WriteLine($"  {label.name,-18} {label.text}");
	Console.WriteLine($"  animations: {pass.WinAnimation.AnimationName}, {pass.GoldAnimation.AnimationName}; crystals now {GlobalGameDate.H}");
	// Each HP bar is read as eight GL vertices, a black quad then a red one, in 0-1 screen units
	// that Screen scales to pixels.
	Console.WriteLine($"HP bars drawn in the last frame: {GL.Vertices.Count / 8}");
	// At most five whole bars: black width is vertex 2 minus vertex 0 of the group, red width
	// vertex 6 minus vertex 4.
	for (int i = 0; i + 7 < GL.Vertices.Count && i < 8 * 5; i += 8)
		Console.WriteLine($"  at ({GL.Vertices[i].x * Screen.width:0}, {GL.Vertices[i].y * Screen.height:0}) px: black {(GL.Vertices[i + 2].x - GL.Vertices[i].x) * Screen.width:0} px, red {(GL.Vertices[i + 6].x - GL.Vertices[i + 4].x) * Screen.width:0} px");
}

static CastleAI Castle(int force, float x)
{
	// Castles are EnemyID 6 with 2000 max HP but start at 1500, with 200 gold, 50 mana and 2 gold
	// per living peasant per second.
	EnemyAI castle = Unit(force == 0 ? "PlayerCastle" : "ComputerCastle", 6, x, 2000);
	castle.froceID = force;
	castle.curHp = 1500;
	CastleAI ai = castle.gameObject.AddComponent<CastleAI>();
	ai.playerGolds = 200;
	ai.playerMp = 50;
	ai.GoldPerPeasant = 2;
	return ai;
}

static string Units(int force)
{
	// Counts this force's tagged units by name with "(Clone)" removed, so copies group under their
	// prefab name, leaving out castles; HP is not checked. Example: "units: Human peasant x3,
	// Human near x1".
	IEnumerable<string> units = GameObject.FindGameObjectsWithTag("Player").Select(go => go.GetComponent<EnemyAI>())
		.Where(u => u.froceID == force && u.EnemyID != 6).GroupBy(u => u.name.Replace("(Clone)", "")).Select(g => g.Key + " x" + g.Count());
	return "units: " + string.Join(", ", units);
}

static void SkillButton(GameObject group, int index)
{
	GameObject go = Child(group, "SkillButton" + index);
	UISkillCooling button = go.AddComponent<UISkillCooling>();
	button.skillindex = index;
	Add<UISprite>(go, "Foreground");
	button.BackGroundSprite = Add<UISprite>(go, "Background");
	Add<UILabel>(go, "Count");
	button.AnimationButton = Add<SkeletonAnimation>(go, "Highlight");
	button.AnimationButton.gameObject.AddComponent<Renderer>();
}

static GameObject Dialog()
{
	GameObject go = Child(null, "Dialog");
	DialogText dialog = go.AddComponent<DialogText>();
	dialog.textlabel = Add<UILabel>(go, "Text");
	// Yes and No each send their functionName to the dialog root, where DialogText is attached.
	UIButtonMessage yes = Add<UIButtonMessage>(go, "Yes");
	yes.target = go;
	yes.functionName = "onclick_yes";
	dialog.Button_yes = Add<UISprite>(yes.gameObject, "YesSprite");
	UIButtonMessage no = Add<UIButtonMessage>(go, "No");
	no.target = go;
	no.functionName = "onclick_no";
	dialog.Button_no = Add<UISprite>(no.gameObject, "NoSprite");
	dialog.Button_no_sprite = no.gameObject.AddComponent<UIImageButton>();
	return go;
}

static GamePassControler Results(GameObject gui)
{
	GameObject panel = Child(gui, "GamePass");
	panel.AddComponent<AudioSource>();
	GamePassControler pass = panel.AddComponent<GamePassControler>();
	pass.WinObject = Child(panel, "Win");
	pass.GameCensusObject = Child(panel, "Census");
	pass.WinAnimation = Add<GameWin>(panel, "WinAnimation");
	pass.GoldAnimation = Add<GameWin>(panel, "GoldAnimation");
	GameObject census = pass.GameCensusObject;
	pass.PlayerProduceLable = Add<UILabel>(census, "PlayerProduceLable");
	pass.PlayerProduce = Add<UILabel>(census, "PlayerProduce");
	pass.PlayerkillLable = Add<UILabel>(census, "PlayerkillLable");
	pass.Playerkill = Add<UILabel>(census, "Playerkill");
	pass.EnemyProduceLable = Add<UILabel>(census, "EnemyProduceLable");
	pass.EnemyProduce = Add<UILabel>(census, "EnemyProduce");
	pass.EnemykillLable = Add<UILabel>(census, "EnemykillLable");
	pass.Enemykill = Add<UILabel>(census, "Enemykill");
	pass.GameTimeLable = Add<UILabel>(census, "GameTimeLable");
	pass.GameTime = Add<UILabel>(census, "GameTime");
	pass.GoldNum = Add<UILabel>(panel, "GoldNum");
	for (int i = 0; i < 4; i++) pass.EffectClip[i] = new AudioClip { name = i == 0 ? "win" : "fail" + i };
	// Hidden until GameGUIControler.ShowGamePass turns it on.
	panel.SetActiveRecursively(false);
	return pass;
}

static void Scores(string url)
{
	FrameLoop.Clear();
	GameObject board = Child(null, "Leaderboard");
	PHPServerScore score = board.AddComponent<PHPServerScore>();
	score.Grid = Add<UIGrid>(board, "Grid");
	GameObject item = Child(null, "Item");
	foreach (string label in new[] { "Id", "Name", "Score" }) Add<UILabel>(item, label);
	// The Item template's labels Id, Name and Score make up each row and are read back in that
	// order below.
	score.item = FrameLoop.MakePrefab(item);
	score.url = url;

	// Waits at most 500 frames of 0.02 s, each with 20 ms of real sleep, about ten seconds, until
	// a label shows up under the grid or anything is logged.
	for (int i = 0; i < 500 && score.Grid.GetComponentsInChildren<UILabel>().Length == 0 && Debug.Logged.Count == 0; i++)
	{
		FrameLoop.Step(0.02f);
		Thread.Sleep(20);
	}
	// One more frame, since UIGrid lays out its rows on the Update after repositionNow is set.
	FrameLoop.Step(0.02f);
	Console.WriteLine("Leaderboard from " + url + ":");
	foreach (string line in Debug.Logged) Console.WriteLine("  error: " + line);
	// The grid puts rows in name order at y 0, -50, -100 and so on, so descending y prints them in
	// that order; only children whose names start with "item" are rows.
	foreach (Transform row in score.Grid.GetComponentsInChildren<Transform>().Where(t => t.name.StartsWith("item")).OrderByDescending(t => t.localPosition.y))
	{
		UILabel[] labels = row.GetComponentsInChildren<UILabel>();
		Console.WriteLine($"  {labels[0].text,3}  {labels[1].text,-10} {labels[2].text,8}   ({row.name} at y {row.localPosition.y})");
	}
}
