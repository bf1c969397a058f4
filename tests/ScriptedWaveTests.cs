/*
 * Builds only the computer side of a level, with automatic production and skills off, so every
 * side-1 unit counted comes from the level's script. The tests then check when and where those
 * scripted waves appear.
 */
using UnityEngine;
using Xunit;

public class ScriptedWaveTests : SceneTest
{
	static EnemySkillAI ScriptedComputer(int level)
	{
		GUIControler.GameSelectLevel = level;
		Build.MainCamera();
		EnemySkillAI ai = Build.ComputerAI(Build.Castle(1, 5000, 0, 0));
		ai.isAutoProduceEnemy = false;
		ai.isAutoSkill = false;
		return ai;
	}

	[Fact]
	public void WaveComesOnScheduleAndEarlyWhenThePlayerNearsMapEnd()
	{
		ScriptedComputer(7);

		FrameLoop.Run(34.8f, 0.1f);
		Assert.Empty(Units(1, 1));
		FrameLoop.Run(1f, 0.1f);
		Assert.Single(Units(1, 1));

		// A side-0 Raider at x 4100 brings the next wave early: two more ID-1 units and one ID-2
		// unit, so four are produced in all.
		Build.Unit("Raider", 0, 1, 4100);
		FrameLoop.Run(2f, 0.1f);
		Assert.Equal(3, Units(1, 1).Count);
		Assert.Single(Units(1, 2));
		Assert.Equal(4, GameOver.enemyProduce);
	}

	[Fact]
	public void SkullWavesGrowByTwoUpToTwentyAndStepTheTeaching()
	{
		ScriptedComputer(14);

		FrameLoop.Run(25.5f, 0.1f);
		Assert.Equal(7, Units(1, 1).Count);
		Assert.Equal(2400f, Units(1, 1)[1].transform.position.x);
		FrameLoop.Run(140f, 0.1f);
		// Each wave after the first seven grows by two and stops at twenty.
		Assert.Equal(7 + 9 + 11 + 13 + 15 + 17 + 19 + 20, Units(1, 1).Count);
		Assert.Equal(2, ScriptGlobleDate.Script_LocalSystemVariates[4]);
	}

	[Fact]
	public void Level28TeachingGivesBackThePressureShiftItCancels()
	{
		GUIControler.GameSelectLevel = 28;
		ScriptGlobleDate.Script_LocalSystemVariates[4] = 2;
		Build.MainCamera();
		EnemySkillAI ai = Build.ComputerAI(Build.Castle(1, 5000, 100000, 0));
		for (int i = 0; i < 12; i++) ai.skillunlock[i] = 1;
		FrameLoop.Step(0.1f);
		float calm = ai.max_maketime[1];
		Build.Unit("Raider", 0, 1, 3600);

		FrameLoop.Run(20f, 0.1f);

		// Twenty seconds after the Raider appears, the build time must stay within 4 below the
		// value recorded before it.
		Assert.InRange(ai.max_maketime[1], calm - 4, calm);
	}
}
