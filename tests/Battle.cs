using UnityEngine;

/// <summary>
/// The battle scene as the game joins it: main camera (Camera, GameManager, initGame), both castles,
/// "GameGUIControler" with its panels and the results panel, "AdsManager" and the GameOver judge.
/// </summary>
public class Battle
{
	public initGame init;
	public GameManager manager;
	public GameGUIControler gui;
	public CastleAI player, enemy;
	public GameOver over;
	public GamePassControler pass;
	public PlayingGUIManager playing;

	public Battle(int passType, float passParameter, int overType = 0, float overParameter = 0)
	{
		init = Build.MainCamera();
		manager = init.gameObject.AddComponent<GameManager>();
		player = Build.Castle(0, 0, 0, 0);
		enemy = Build.Castle(1, 5000, 0, 0);
		new GameObject("AdsManager").AddComponent<MiPayControler>();

		gui = new GameObject("GameGUIControler").AddComponent<GameGUIControler>();
		gui.GameRunUI = Child(gui.gameObject, "GameRun_Group");
		playing = gui.GameRunUI.AddComponent<PlayingGUIManager>();
		playing.playercastle = player;
		gui.DialogPrefab = FrameLoop.MakePrefab(Dialog());
		gui.PauseUI = Hidden(Child(gui.gameObject, "Pause"));
		gui.SkillUI = Hidden(Child(gui.gameObject, "Skill"));
		gui.GamePassUI = Hidden(Results(gui.gameObject));

		over = new GameObject("GameOver").AddComponent<GameOver>();
		over.GamePassStype = passType;
		over.GamePassParameter = passParameter;
		over.GameOverStype = overType;
		over.GameOverParameter = overParameter;
		over.GameRunUI = gui.GameRunUI;
		over.playercastle = player;
		over.enemycastle = enemy;
	}

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	public static T Widget<T>(GameObject parent, string name) where T : Component, new()
	{
		return Child(parent, name).AddComponent<T>();
	}

	/// <summary>A button sending functionName to the main camera's GameManager, clicked once.</summary>
	public void Click(string functionName)
	{
		UIButtonMessage button = Widget<UIButtonMessage>(gui.gameObject, functionName);
		button.target = manager.gameObject;
		button.functionName = functionName;
		button.OnClick();
	}

	/// <summary>A skill button under "GameRun_Group": fill, background, label, highlight and money animation.</summary>
	public UISkillCooling SkillButton(int index)
	{
		GameObject go = Child(gui.GameRunUI, "Skill" + index);
		UISkillCooling button = go.AddComponent<UISkillCooling>();
		button.skillindex = index;
		Widget<UISprite>(go, "Foreground");
		button.BackGroundSprite = Widget<UISprite>(go, "Background");
		Widget<UILabel>(go, "Count");
		button.AnimationButton = Widget<SkeletonAnimation>(go, "Highlight");
		button.AnimationButton.gameObject.AddComponent<Renderer>();
		button.AnimationMoney = Widget<UIMoneyControler>(go, "Money");
		button.AnimationMoney.skeletonAnimation = button.AnimationMoney.gameObject.AddComponent<SkeletonAnimation>();
		button.AnimationMoney.gameObject.AddComponent<Renderer>();
		return button;
	}

	/// <summary>The confirm dialog: text, a skinned skeleton, a yes button and a no button.</summary>
	static GameObject Dialog()
	{
		GameObject go = new GameObject("Dialog");
		DialogText dialog = go.AddComponent<DialogText>();
		dialog.textlabel = Widget<UILabel>(go, "Text");
		dialog.skeletonAnimation = Widget<SkeletonAnimation>(go, "Skeleton");
		dialog.skeletonAnimation.gameObject.AddComponent<Renderer>();
		Spine.SkeletonData data = new Spine.SkeletonData();
		data.skins.Add(new Spine.Skin("skin1"));
		dialog.skeletonAnimation.skeleton = new Spine.Skeleton(data);
		UIButtonMessage yes = Widget<UIButtonMessage>(go, "Yes");
		yes.target = go;
		yes.functionName = "onclick_yes";
		dialog.Button_yes = Widget<UISprite>(yes.gameObject, "YesSprite");
		UIButtonMessage no = Widget<UIButtonMessage>(go, "No");
		no.target = go;
		no.functionName = "onclick_no";
		dialog.Button_no = Widget<UISprite>(no.gameObject, "NoSprite");
		dialog.Button_no_sprite = no.gameObject.AddComponent<UIImageButton>();
		return go;
	}

	static GameObject Hidden(GameObject go)
	{
		go.SetActiveRecursively(false);
		return go;
	}

	GameObject Results(GameObject parent)
	{
		GameObject panel = Child(parent, "GamePass");
		panel.AddComponent<AudioSource>();
		pass = panel.AddComponent<GamePassControler>();
		pass.WinObject = Child(panel, "Win");
		pass.GameCensusObject = Child(panel, "Census");
		pass.WinAnimation = Widget<GameWin>(panel, "WinAnimation");
		pass.GoldAnimation = Widget<GameWin>(panel, "GoldAnimation");
		GameObject census = pass.GameCensusObject;
		pass.PlayerProduce = Widget<UILabel>(census, "PlayerProduce");
		pass.Playerkill = Widget<UILabel>(census, "Playerkill");
		pass.EnemyProduce = Widget<UILabel>(census, "EnemyProduce");
		pass.Enemykill = Widget<UILabel>(census, "Enemykill");
		pass.GameTime = Widget<UILabel>(census, "GameTime");
		pass.PlayerProduceLable = Widget<UILabel>(census, "PlayerProduceLable");
		pass.PlayerkillLable = Widget<UILabel>(census, "PlayerkillLable");
		pass.EnemyProduceLable = Widget<UILabel>(census, "EnemyProduceLable");
		pass.EnemykillLable = Widget<UILabel>(census, "EnemykillLable");
		pass.GameTimeLable = Widget<UILabel>(census, "GameTimeLable");
		pass.GoldNum = Widget<UILabel>(panel, "GoldNum");
		string[] clips = { "win", "fail1", "fail2", "fail3" };
		for (int i = 0; i < clips.Length; i++) pass.EffectClip[i] = new AudioClip { name = clips[i] };
		return panel;
	}
}
