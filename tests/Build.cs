/*
 * Builds the scene objects the battle tests share: units, per-race prefab arrays, the main camera
 * that carries initGame, castles, and the two producers that sit on a castle. Unit is the base for
 * castles, towers and prefab units, so each of them gets a renderer, a sized collider and the
 * "Player" tag whatever its force. Castle must come before ComputerAI or PlayerAI, since both
 * attach to the castle's object and PlayerAI makes that castle its produce place.
 */
using UnityEngine;

/// <summary>Scene pieces as a battle scene holds them: units, prefabs, castles and the main camera.</summary>
public static class Build
{
	public static EnemyAI Unit(string name, int force, int enemyId, float x)
	{
		GameObject go = new GameObject(name);
		// Every unit is tagged "Player" whatever its force, so a tag lookup finds both sides and
		// the sides differ only by froceID.
		go.tag = "Player";
		go.AddComponent<Renderer>();
		// Collider bounds are set to 40 wide and 60 high, giving every unit the same footprint.
		go.AddComponent<Collider>().bounds.size = new Vector3(40, 60, 0);
		go.transform.position = new Vector3(x, 0, 0);
		EnemyAI unit = go.AddComponent<EnemyAI>();
		unit.froceID = force;
		unit.EnemyID = enemyId;
		return unit;
	}

	/// <summary>A race's prefabs: slots 0-4 units (EnemyID = slot), the last a tower, the rest skills.</summary>
	static GameObject[] RacePrefabs(string race, int count)
	{
		GameObject[] prefabs = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			GameObject go;
			// Slots 0 to 4 become units whose EnemyID equals the slot, e.g. "Human3" has EnemyID
			// 3.
			if (i < 5) go = Unit(race + i, 0, i, 0).gameObject;
			else if (i == count - 1)
			{
				// The last slot is the tower, with EnemyID 5: slot 8 when count is 9, slot 9 when
				// count is 10.
				EnemyAI tower = Unit(race + "Tower", 0, 5, 0);
				tower.IsInitPath = false;
				go = tower.gameObject;
			}
			else
			{
				// Slots between 5 and the tower are skills: 5 to 7 for a count of 9, 5 to 8 for a
				// count of 10.
				go = new GameObject(race + "Skill" + i);
				go.tag = "Skill";
				go.AddComponent<PlayerSkillAI>();
			}
			// Each built object goes through FrameLoop.MakePrefab before it is stored.
			prefabs[i] = FrameLoop.MakePrefab(go);
		}
		return prefabs;
	}

	public static initGame MainCamera()
	{
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		initGame init = cam.AddComponent<initGame>();
		init.HumanPrefab = RacePrefabs("Human", 9);
		// Elves get ten slots and so one more skill than Humans and Orcs.
		init.ElvesPrefab = RacePrefabs("Elves", 10);
		init.OrcsPrefab = RacePrefabs("Orcs", 9);
		init.OrcsSkull = FrameLoop.MakePrefab(Unit("Skull", 0, 1, 0).gameObject);
		init.MapEnd = new GameObject("MapEnd");
		// MapEnd sits at x 5000, the x the computer castle uses in the tests.
		init.MapEnd.transform.position = new Vector3(5000, 0, 0);
		init.GameParentPanel = new GameObject("GameParent").transform;
		return init;
	}

	public static CastleAI Castle(int force, float x, float gold, float mp)
	{
		// Castles reuse Unit with EnemyID 6 and are named by force: 0 gives "PlayerCastle", any
		// other value "EnemyCastle".
		EnemyAI castle = Unit(force == 0 ? "PlayerCastle" : "EnemyCastle", force, 6, x);
		// curHp and maxHp both start at 1000, so the castle starts unhurt.
		castle.curHp = castle.maxHp = 1000;
		CastleAI ai = castle.gameObject.AddComponent<CastleAI>();
		ai.playerGolds = gold;
		ai.playerMp = mp;
		return ai;
	}

	/// <summary>
	/// Fill writes in place, so each array keeps the length the component gave it.
	/// </summary>
	static void Fill(int[] a, int v) { for (int i = 0; i < a.Length; i++) a[i] = v; }
	static void Fill(float[] a, float v) { for (int i = 0; i < a.Length; i++) a[i] = v; }

	/// <summary>Every race priced 50 to research, 20 to make, 5 s to research and 3 s to make.</summary>
	static void Prices(dynamic ai)
	{
		// ai is dynamic so one method fills the like-named fields of both EnemySkillAI and
		// PlayerProduce; fields are bound by name at run time, so a missing one throws there
		// rather than failing to compile.
		foreach (int[] prices in new int[][] { ai.Human_skillPrice, ai.Elves_skillPrice, ai.Orcs_skillPrice }) Fill(prices, 50);
		foreach (int[] prices in new int[][] { ai.Human_skillMakePrice, ai.Elves_skillMakePrice, ai.Orcs_skillMakePrice }) Fill(prices, 20);
		foreach (float[] times in new float[][] { ai.Human_max_time, ai.Elves_max_time, ai.Orcs_max_time }) Fill(times, 5);
		foreach (float[] times in new float[][] { ai.Human_max_maketime, ai.Elves_max_maketime, ai.Orcs_max_maketime }) Fill(times, 3);
		// Each stage array has six rising entries that end at 100.
		ai.EarlierStage = new[] { 40, 60, 75, 85, 95, 100 };
		ai.MidStage = new[] { 30, 35, 60, 80, 95, 100 };
		ai.LaterStage = new[] { 20, 22, 50, 75, 90, 100 };
	}

	/// <summary>The computer's producer on a castle.</summary>
	public static EnemySkillAI ComputerAI(CastleAI castle)
	{
		EnemySkillAI ai = castle.gameObject.AddComponent<EnemySkillAI>();
		Prices(ai);
		return ai;
	}

	/// <summary>The player-side producer on a castle, making its units at the castle.</summary>
	public static PlayerProduce PlayerAI(CastleAI castle, int race)
	{
		PlayerProduce ai = castle.gameObject.AddComponent<PlayerProduce>();
		Prices(ai);
		// The race index is passed through as given; the tests use 0 to 2 and -1.
		ai.EnemySelectRace = race;
		ai.ProducePlace = castle.transform;
		return ai;
	}

	/// <summary>A tower base tagged "Tower".</summary>
	public static TowerBaseControler TowerBase(float x)
	{
		GameObject go = new GameObject("TowerBase");
		go.tag = "Tower";
		go.AddComponent<Renderer>();
		// Bases stand at y 100 and z 5.
		go.transform.position = new Vector3(x, 100, 5);
		return go.AddComponent<TowerBaseControler>();
	}
}
