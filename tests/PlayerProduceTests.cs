/*
 * Checks PlayerProduce, the producer on the force 0 castle, which makes units at its ProducePlace
 * and uses the same stage-mix and skill settings as the computer side. The tests cover the first
 * peasant, the fixed loop on level 24, the peasant cap, what triggers the area skill, and
 * rerolling of hidden slots.
 */
using UnityEngine;
using Xunit;

public class PlayerProduceTests : SceneTest
{
	[Fact]
	public void MainMenuPlayerSideBuildsAtItsProducePlace()
	{
		Build.MainCamera();
		CastleAI castle = Build.Castle(0, 0, 100, 0);
		PlayerProduce ai = Build.PlayerAI(castle, 1);
		// The produce place is moved off the castle to a gate at x 250, where the peasant must
		// appear.
		ai.ProducePlace = new GameObject("Gate").transform;
		ai.ProducePlace.position = new Vector3(250, 10, 0);

		FrameLoop.Step(0.1f);

		EnemyAI peasant = Assert.Single(Units(0, 0));
		Assert.Equal(250f, peasant.transform.position.x);
		Assert.Equal(1, peasant.dir);
		// 100 gold less one make at 20 leaves 80.
		Assert.Equal(80f, castle.playerGolds);
		Assert.Equal(1, GameOver.playerProduce);
	}

	[Fact]
	public void Level24SendsTheFixedElvesLoop()
	{
		GUIControler.GameSelectLevel = 24;
		Build.MainCamera();
		// Race -1 on level 24 is expected to send the fixed Elves loop.
		Build.PlayerAI(Build.Castle(0, 0, 0, 0), -1);

		// No type 1 unit by 10 s and one by about 10.2 s; by about 34.7 s there are two of type 1
		// and two of type 4, four made in all.
		FrameLoop.Run(9.9f, 0.1f);
		Assert.Empty(Units(0, 1));
		FrameLoop.Run(0.3f, 0.1f);
		Assert.Single(Units(0, 1));
		FrameLoop.Run(24.5f, 0.1f);
		Assert.Equal(2, Units(0, 1).Count);
		Assert.Equal(2, Units(0, 4).Count);
		Assert.Equal(4, GameOver.playerProduce);
	}

	[Fact]
	public void PeasantsStopAtTenOfItsOwnSide()
	{
		Build.MainCamera();
		CastleAI castle = Build.Castle(0, 0, 100000, 0);
		PlayerProduce ai = Build.PlayerAI(castle, 0);
		for (int i = 0; i < 12; i++) ai.skillunlock[i] = 1;
		// A 0.5 s make time would give far more than ten peasants in 60 s, so the count of 10
		// shows the cap.
		ai.Human_max_maketime[0] = 0.5f;
		ai.EarlierStage = new[] { 100, 0, 0, 0, 0, 0 };

		FrameLoop.Run(60f, 0.1f);

		Assert.Equal(10, Units(0, 0).Count);
	}

	[Theory]
	[InlineData(1, 6)]
	[InlineData(2, 9)]
	public void AreaSkillCountsOnlyComputerUnitsNearThePlayersFront(int race, int skillIndex)
	{
		Build.MainCamera();
		CastleAI castle = Build.Castle(0, 0, 1000, 100);
		PlayerProduce ai = Build.PlayerAI(castle, race);
		ai.skillunlock[1] = 3;
		ai.EarlierStage = new[] { 0, 100, 100, 100, 100, 100 };
		ai.SetSkill3Time = 2;
		ai.SetSkill1Time = ai.SetSkill2Time = 1000;
		Build.Unit("Front", 0, 1, 1000);
		EnemyAI[] raiders = { Build.Unit("R1", 1, 1, 4000), Build.Unit("R2", 1, 1, 4000), Build.Unit("R3", 1, 1, 4000) };

		// Raiders at 4000 are 3000 past the front unit at 1000 and no skill fires; moved to 1100
		// they are 100 past it and one does.
		FrameLoop.Run(2.5f, 0.1f);
		Assert.Empty(Skills());
		foreach (EnemyAI r in raiders) r.transform.position = new Vector3(1100, 0, 0);
		FrameLoop.Run(2f, 0.1f);

		PlayerSkillAI area = Assert.Single(Skills());
		// Race 1 uses skill index 6 and race 2 uses index 9.
		Assert.Equal(skillIndex, area.SkillIndex);
		Assert.Equal(0, area.froceId);
		Assert.Equal(850f, area.transform.position.x);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void TypesWhoseSlotIsHiddenAreRolledAgain(int race)
	{
		Build.MainCamera();
		PlayerProduce ai = Build.PlayerAI(Build.Castle(0, 0, 100000, 0), race);
		// Hidden slots are rolled again, so only peasants get made, capped at 10.
		for (int i = 1; i < 12; i++) ai.skillunlock[i] = -1;

		FrameLoop.Run(60f, 0.1f);

		Assert.Equal(10, Units(0, 0).Count);
	}
}
