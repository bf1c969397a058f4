/*
 * Drives the computer producer, EnemySkillAI on a force 1 castle at x 5000, frame by frame and
 * checks what it builds, what it pays, when research opens slots, and how AI level, game time and
 * a nearby player unit change its cooldowns and stage mixes. Each test builds the camera, then the
 * castle, then the producer, and tunes skillunlock, stage arrays or prices before stepping. Gold
 * checks follow Build's prices of 20 to make and 50 to research.
 */
using UnityEngine;
using Xunit;

public class ComputerOpponentTests : SceneTest
{
	[Fact]
	public void ComputerBuildsAPeasantAndPaysForIt()
	{
		Build.MainCamera();
		CastleAI castle = Build.Castle(1, 5000, 100, 0);
		Build.ComputerAI(castle);

		// One step is enough for the first peasant: 100 gold less the 20 making price leaves the
		// 80 checked below.
		FrameLoop.Step(0.1f);

		EnemyAI peasant = Assert.Single(Units(1, 0));
		Assert.Equal(5000f, peasant.transform.position.x);
		Assert.Equal(80f, castle.playerGolds);
		Assert.Equal(1, GameOver.enemyProduce);
	}

	[Fact]
	public void ResearchEndingUnlocksTheNextSlot()
	{
		Build.MainCamera();
		CastleAI castle = Build.Castle(1, 5000, 1000, 0);
		// GoldPerPeasant 0 keeps peasant income out of the gold total.
		castle.GoldPerPeasant = 0;
		EnemySkillAI ai = Build.ComputerAI(castle);
		// With only the first entry at 0, the test expects every pick to go to slot 1.
		ai.EarlierStage = new[] { 0, 100, 100, 100, 100, 100 };

		FrameLoop.Step(0.1f);
		Assert.Equal(0, ai.skillunlock[1]);
		// After about 3.6 s skillunlock[1] is expected at 2, and the gold down by one make at 20
		// and one research at 50.
		FrameLoop.Run(3.5f, 0.1f);
		Assert.Equal(2, ai.skillunlock[1]);
		Assert.Equal(1000f - 20 - 50, castle.playerGolds);
		// Five more seconds, matching Build's 5 s research time, take slot 1 to 3 and open slot 2
		// at 1 while slot 3 stays shut.
		FrameLoop.Run(5f, 0.1f);
		Assert.Equal(3, ai.skillunlock[1]);
		Assert.Equal(1, ai.skillunlock[2]);
		Assert.Equal(0, ai.skillunlock[3]);
	}

	/// <summary>
	/// Level 0 keeps Build's 3 s make time and each level above takes 2 s off (1, then -1);
	/// MidStage[1] drops from 35 to 30 above level 0, and LaterStage[1] goes 22, 25, 27.
	/// </summary>
	[Theory]
	[InlineData(0, 3f, 35, 22)]
	[InlineData(1, 1f, 30, 25)]
	[InlineData(2, -1f, 30, 27)]
	public void AILevelShortensCooldownsAndSetsTheStageMixes(int level, float maketime, int mid1, int later1)
	{
		GameManager.EnenmyAILevel = level;
		Build.MainCamera();
		EnemySkillAI ai = Build.ComputerAI(Build.Castle(1, 5000, 0, 0));

		FrameLoop.Step(0.1f);

		Assert.Equal(maketime, ai.max_maketime[1]);
		Assert.Equal(mid1, ai.MidStage[1]);
		Assert.Equal(later1, ai.LaterStage[1]);
	}

	[Fact]
	public void LateStageStartsAtGameLaterTime()
	{
		GameManager.EnenmyAILevel = 2;
		Build.MainCamera();
		CastleAI castle = Build.Castle(1, 5000, 100000, 0);
		EnemySkillAI ai = Build.ComputerAI(castle);
		// Every slot is open and every Human make time is 6 s, so the stage mix alone decides what
		// gets built.
		for (int i = 0; i < 12; i++) { ai.skillunlock[i] = 1; ai.Human_max_maketime[i] = 6; }
		ai.EarlierStage = new[] { 100, 0, 0, 0, 0, 0 };
		FrameLoop.Step(0.1f);
		// The mid and late arrays are replaced only after the first frame has run.
		ai.MidStage = new[] { 0, 100, 100, 100, 100, 100 };
		ai.LaterStage = new[] { 0, 0, 0, 0, 100, 100 };

		// By about 590 s the peasants have reached their cap of 10 and no type 4 unit exists;
		// thirty seconds later one has appeared.
		FrameLoop.Run(590f, 0.1f);
		Assert.Equal(10, Units(1, 0).Count);
		Assert.Empty(Units(1, 4));
		FrameLoop.Run(30f, 0.1f);
		Assert.NotEmpty(Units(1, 4));
	}

	[Theory]
	[InlineData(0, 4f)]
	[InlineData(1, 2f)]
	public void PressureStageShiftsCooldownsUntilThePlayerFallsBack(int level, float shift)
	{
		GameManager.EnenmyAILevel = level;
		Build.MainCamera();
		EnemySkillAI ai = Build.ComputerAI(Build.Castle(1, 5000, 100000, 0));
		for (int i = 0; i < 12; i++) { ai.skillunlock[i] = 1; ai.Human_max_maketime[i] = 6; }
		FrameLoop.Step(0.1f);
		float calm = ai.max_maketime[0];
		// A force 0 raider at x 3600 is 1400 short of the castle; moving it to 3000 puts it 2000
		// away, where the test expects the shift to end.
		EnemyAI raider = Build.Unit("Raider", 0, 1, 3600);

		FrameLoop.Run(10f, 0.1f);
		// Under pressure, level 0 takes 4 s off max_maketime[0] and level 1 takes 2 s off.
		Assert.Equal(calm - shift, ai.max_maketime[0]);
		raider.transform.position = new Vector3(3000, 0, 0);
		FrameLoop.Run(10f, 0.1f);
		Assert.Equal(calm, ai.max_maketime[0]);
	}

	[Fact]
	public void TowerGoesOnlyOnAFreeVisibleBase()
	{
		Build.MainCamera();
		CastleAI castle = Build.Castle(1, 5000, 1000, 0);
		castle.GoldPerPeasant = 0;
		EnemySkillAI ai = Build.ComputerAI(castle);
		ai.skillunlock[7] = 1;
		ai.EarlierStage = new[] { 0, 0, 0, 0, 0, 0 };
		// Of the three bases only the last is expected to get a tower: one has its renderer off
		// and one already holds a tower.
		TowerBaseControler hidden = Build.TowerBase(5200);
		hidden.renderer.enabled = false;
		TowerBaseControler taken = Build.TowerBase(5300);
		GameObject old = new GameObject("OldTower");
		taken.TowerObject = old;
		TowerBaseControler free = Build.TowerBase(5400);

		FrameLoop.Run(30f, 0.1f);

		Assert.Null(hidden.TowerObject);
		Assert.Same(old, taken.TowerObject);
		EnemyAI tower = free.TowerObject.GetComponent<EnemyAI>();
		Assert.Equal(1, tower.froceID);
		Assert.Equal(5400f, tower.transform.position.x);
		// The tower stands one unit nearer on z than its base at 5.
		Assert.Equal(4f, tower.transform.position.z);
		Assert.Single(GameObject.FindGameObjectsWithTag("Player"), o => o.GetComponent<EnemyAI>().EnemyID == 5);
		// Two makes at 20 and one research at 50 come off the 1000.
		Assert.Equal(1000f - 20 - 50 - 20, castle.playerGolds);
	}

	[Fact]
	public void ComputerHealsItsMostWoundedUnitInRangeAndPaysInMp()
	{
		Build.MainCamera();
		CastleAI castle = Build.Castle(1, 5000, 1000, 100);
		// MpPerSecond 0 keeps the mp total fixed apart from the heal's cost.
		castle.MpPerSecond = 0;
		EnemySkillAI ai = Build.ComputerAI(castle);
		ai.skillunlock[1] = 3;
		ai.EarlierStage = new[] { 0, 100, 100, 100, 100, 100 };
		// Skill 1 comes due at 2 s and the other two at 1000 s, so only one skill can fire in the
		// 2.5 s run.
		ai.SetSkill1Time = 2;
		ai.SetSkill2Time = ai.SetSkill3Time = 1000;
		EnemyAI front = Build.Unit("Front", 1, 1, 4000);
		EnemyAI wounded = Build.Unit("Wounded", 1, 1, 4500);
		EnemyAI farBack = Build.Unit("FarBack", 1, 1, 4700);
		front.curHp = 90;
		wounded.curHp = 30;
		// farBack has the least health, but the test expects wounded to be chosen, so farBack
		// falls outside the range.
		farBack.curHp = 10;

		FrameLoop.Run(2.5f, 0.1f);

		PlayerSkillAI heal = Assert.Single(Skills());
		Assert.Same(wounded.gameObject, heal.AttackTarget);
		Assert.Equal(0, heal.SkillIndex);
		Assert.Equal(4500f, heal.transform.position.x);
		// The heal costs 20 mp: 100 down to 80.
		Assert.Equal(80f, castle.playerMp);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void TypesWhoseSlotIsHiddenAreRolledAgain(int race)
	{
		GameManager.EnenmySelectForce = race;
		Build.MainCamera();
		EnemySkillAI ai = Build.ComputerAI(Build.Castle(1, 5000, 100000, 0));
		// Slots 1 to 11 are hidden with -1, so rolls that land there are rolled again; only
		// peasants get made, up to their cap of 10.
		for (int i = 1; i < 12; i++) ai.skillunlock[i] = -1;

		FrameLoop.Run(60f, 0.1f);

		Assert.Equal(10, Units(1, 0).Count);
	}
}
