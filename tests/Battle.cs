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

	public Battle(int passType, float passParameter, int overType = 0, float overParameter = 0)
	{
		init = Build.MainCamera();
		manager = init.gameObject.AddComponent<GameManager>();
		player = Build.Castle(0, 0, 0, 0);
		enemy = Build.Castle(1, 5000, 0, 0);
		new GameObject("AdsManager").AddComponent<MiPayControler>();

		gui = new GameObject("GameGUIControler").AddComponent<GameGUIControler>();
		gui.GameRunUI = Child(gui.gameObject, "GameRun_Group");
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
