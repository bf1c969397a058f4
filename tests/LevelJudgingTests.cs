/*
 * Checks GameOver's judging of a battle: a win by each pass type, a loss by each loss kind, that
 * pausing and an ended game freeze the judging, and the crystal reward. A Battle supplies the
 * castles, the gui and the judge; units and targets are added before the first frame, each test
 * steps once to settle, then changes one value and steps again so the judge sees it.
 */
using UnityEngine;
using Xunit;

public class LevelJudgingTests : SceneTest
{
	/// <summary>
	/// A pass value this large keeps the pass conditions from being met in the loss tests.
	/// </summary>
	const float Far = 10000;

	[Fact]
	public void DestroyingTheEnemyCastleWinsThroughTheResultsScreen()
	{
		Battle b = new Battle(0, 0);
		EnemyAI mine = Build.Unit("Mine", 0, 1, 100);
		EnemyAI theirs = Build.Unit("Theirs", 1, 1, 4000);
		FrameLoop.Step(0.1f);
		Assert.False(GameOver.IsGameOver);

		// Zeroing the enemy castle's health is the only change needed to win with pass type 0.
		b.enemy.GetComponent<EnemyAI>().curHp = 0;
		FrameLoop.Step(0.1f);

		Assert.True(GameOver.IsGameOver);
		Assert.True(GameOver.GameOverIsWin);
		Assert.True(GameManager.isGamePause);
		Assert.False(b.gui.GameRunUI.active);
		Assert.True(b.gui.GamePassUI.active);
		Assert.Equal("win", mine.pose);
		Assert.Equal("fail", theirs.pose);
		// The fallen castle itself gets an empty pose, not "fail".
		Assert.Equal("", b.enemy.GetComponent<EnemyAI>().pose);
	}

	[Theory]
	[InlineData(0)] [InlineData(1)] [InlineData(2)] [InlineData(3)]
	[InlineData(4)] [InlineData(5)] [InlineData(6)] [InlineData(7)]
	public void EachPassTypeWins(int passType)
	{
		Battle b = new Battle(passType, 5);
		EnemyAI target = Build.Unit("Target", 1, 2, 3000);
		b.over.GamePassObject = target;
		b.over.GamePassParameter1 = 2;
		FrameLoop.Step(0.1f);
		Assert.False(GameOver.IsGameOver);

		switch (passType)
		{
			case 0: b.enemy.GetComponent<EnemyAI>().curHp = 0; break;
			// With a value of 5 the test expects no end at about 4.9 s and an end on the next
			// frame.
			case 1: FrameLoop.Run(4.8f, 0.1f); Assert.False(GameOver.IsGameOver); FrameLoop.Step(0.1f); break;
			case 2: b.player.playerGolds = 5; break;
			case 3: b.player.playerMp = 5; break;
			case 4: target.curHp = 0; break;
			case 5: GameOver.playerkill = 5; break;
			case 6: GameOver.GamePassMaxDistance = 5; break;
			// sethurt is called five times, matching the value of 5 given to the Battle.
			case 7: for (int i = 0; i < 5; i++) target.sethurt(6, 0); break;
		}
		FrameLoop.Step(0.1f);

		Assert.True(GameOver.IsGameOver);
		Assert.True(GameOver.GameOverIsWin);
	}

	// Loss: 1 a unit came near, 2 the guarded object died, 3 a group wiped out, 4 the timer ran out,
	// 5 the script's forced loss, 6 the player's castle lost.
	[Theory]
	[InlineData(0, 5)]
	[InlineData(0, 1)] [InlineData(1, 1)] [InlineData(2, 1)] [InlineData(3, 1)]
	[InlineData(4, 1)] [InlineData(5, 1)] [InlineData(6, 1)] [InlineData(7, 1)]
	[InlineData(0, 2)] [InlineData(1, 2)] [InlineData(2, 2)] [InlineData(3, 2)]
	[InlineData(4, 2)] [InlineData(7, 2)]
	[InlineData(6, 3)] [InlineData(6, 4)]
	[InlineData(0, 6)] [InlineData(1, 6)] [InlineData(2, 6)] [InlineData(3, 6)]
	[InlineData(4, 6)] [InlineData(5, 6)] [InlineData(6, 6)] [InlineData(7, 6)]
	public void EachLossTypeLoses(int passType, int loss)
	{
		// Loss kinds 1 to 4 are passed to the Battle as they are and kinds 5 and 6 as 0; the loss
		// value is 100 for kind 1, 3 for kind 3 and 2 otherwise.
		Battle b = new Battle(passType, Far, loss <= 4 ? loss : 0, loss == 1 ? 100 : loss == 3 ? 3 : 2);
		EnemyAI mine = Build.Unit("Mine", 0, 1, 100);
		mine.AllEnemyID = 3;
		b.over.GameOverObject = mine;
		b.over.GamePassObject = Build.Unit("Target", 1, 2, 3000);
		FrameLoop.Step(0.1f);

		switch (loss)
		{
			// GamePassMinDistance 50 is below the 100 given for kind 1.
			case 1: GameOver.GamePassMinDistance = 50; break;
			case 2: mine.curHp = 0; break;
			// After the unit dies the loss waits: it has not come at about 9.8 s, but it has by
			// about 10.1 s.
			case 3: mine.curHp = 0; FrameLoop.Run(9.7f, 0.1f); Assert.False(GameOver.IsGameOver); FrameLoop.Run(0.3f, 0.1f); break;
			// With a value of 2 there is no loss at about 1.9 s; the step below brings it.
			case 4: FrameLoop.Run(1.8f, 0.1f); Assert.False(GameOver.IsGameOver); break;
			case 5: ScriptGlobleDate.Script_LocalSystemVariates[1] = 2; break;
			case 6: b.player.GetComponent<EnemyAI>().curHp = 0; break;
		}
		FrameLoop.Step(0.1f);

		Assert.True(GameOver.IsGameOver);
		Assert.False(GameOver.GameOverIsWin);
		Assert.True(b.gui.GamePassUI.active);
	}

	[Fact]
	public void NothingIsJudgedWhilePausedOrAfterTheEnd()
	{
		Battle b = new Battle(1, 1);
		FrameLoop.Step(0.1f);
		GameManager.isGamePause = true;
		FrameLoop.Run(2f, 0.1f);
		Assert.False(GameOver.IsGameOver);
		// GameTime stays at the 0.1 s of the first frame while paused.
		Assert.Equal(0.1f, GameOver.GameTime);

		GameManager.isGamePause = false;
		FrameLoop.Run(1.1f, 0.1f);
		// Pass type 1 with a value of 1 wins once play resumes.
		Assert.True(GameOver.GameOverIsWin);
		float ended = GameOver.GameTime;
		GameManager.isGamePause = false;
		b.player.GetComponent<EnemyAI>().curHp = 0;
		// Unpausing and losing the player's castle after the win leaves the result and GameTime
		// unchanged.
		FrameLoop.Run(1f, 0.1f);
		Assert.True(GameOver.GameOverIsWin);
		Assert.Equal(ended, GameOver.GameTime);
	}

	[Theory]
	[InlineData(5, 0, 0)]
	[InlineData(5, 1, 10)]
	[InlineData(5, 2, 12)]
	[InlineData(0, 1, 2)]
	[InlineData(31, 2, 15)]
	public void CrystalRewardFollowsLevelAndAILevel(int level, int aiLevel, int crystals)
	{
		GUIControler.GameSelectLevel = level;
		GameManager.EnenmyAILevel = aiLevel;
		// GetCrystal starts at -1, so a result of 0 shows the value was written.
		GameOver.GetCrystal = -1;
		new Battle(0, 0);

		FrameLoop.Step(0.1f);

		Assert.Equal(crystals, GameOver.GetCrystal);
	}
}
