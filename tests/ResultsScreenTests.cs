/*
 * Plays a battle for about 65 seconds, ends it by setting one side's hit points to zero, and
 * checks what the results screen shows. It also checks what the win or loss writes into the game's
 * statics and PlayerPrefs. Ended is the shared setup, and each test first sets the statics it
 * relies on, which SceneTest resets before every test. The last two tests then run more frames and
 * send Onclick to check when the screen lets the player leave.
 */
using UnityEngine;
using Xunit;

public class ResultsScreenTests : SceneTest
{
	/// <summary>A level ended at about 65 s, won or lost, with the results screen started.</summary>
	static Battle Ended(int level, bool win)
	{
		GUIControler.GameSelectLevel = level;
		Battle b = new Battle(0, 0);
		// Runs in 0.1 s frames; these 65.2 s plus the 0.2 s below give the "01:05S" game time the
		// win test expects.
		FrameLoop.Run(65.2f, 0.1f);
		// The statistics are set after the long run, so the results screen is checked against
		// exactly these four numbers.
		GameOver.playerProduce = 12;
		GameOver.playerkill = 7;
		GameOver.enemyProduce = 15;
		GameOver.enemykill = 4;
		(win ? b.enemy : b.player).GetComponent<EnemyAI>().curHp = 0;
		// Two more frames let the zero hit points end the battle and start the results screen.
		FrameLoop.Run(0.2f, 0.1f);
		return b;
	}

	/// <summary>
	/// Sends the Onclick message to the object holding the results controller, as a press on the
	/// screen would.
	/// </summary>
	static void Click(GamePassControler pass) { pass.gameObject.SendMessage("Onclick"); }

	[Fact]
	public void WinShowsStatisticsAwardsCrystalsAndSaves()
	{
		GameManager.EnenmyAILevel = 1;
		// Starting crystals at 3 means the expected 13 is the 10 shown in GoldNum added on top,
		// both in the static and in the saved key.
		GlobalGameDate.H = 3;
		Battle b = Ended(5, true);

		Assert.Equal("win", b.pass.WinAnimation.AnimationName);
		Assert.Equal("PlayOneShot win", b.pass.GetComponent<AudioSource>().Calls[0]);
		Assert.Equal("12", b.pass.PlayerProduce.text);
		Assert.Equal("7", b.pass.Playerkill.text);
		Assert.Equal("15", b.pass.EnemyProduce.text);
		Assert.Equal("4", b.pass.Enemykill.text);
		Assert.Equal("01:05S", b.pass.GameTime.text);
		Assert.Equal("游戏时长：", b.pass.GameTimeLable.text);
		Assert.Equal("10", b.pass.GoldNum.text);
		Assert.Equal(13, GlobalGameDate.H);
		Assert.Equal(13, PlayerPrefs.GetInt(RecordGameDate.NewGameName + "H"));
		// Winning level 5 stores progress as -5, in the same way that a won level 3 with its slot
		// closed gives -3 in the theory below.
		Assert.Equal(-5, PlayerPrefs.GetInt(RecordGameDate.NewGameName + "CurLockLevel0"));
		Assert.True(b.pass.WinObject.active);
	}

	[Fact]
	public void LossCountsFailuresAndPlaysTheForceSound()
	{
		// The failure count goes from 2 to 3, and with force 1 the loss sound expected is fail2.
		GamePassControler.GameFailTimes = 2;
		GameManager.PlayerSelectForce = 1;
		Battle b = Ended(5, false);

		Assert.Equal(3, GamePassControler.GameFailTimes);
		Assert.Equal("lose", b.pass.WinAnimation.AnimationName);
		Assert.Equal("PlayOneShot fail2", b.pass.GetComponent<AudioSource>().Calls[0]);
		Assert.False(b.pass.WinObject.active);
		Assert.False(b.pass.GameCensusObject.active);
		Assert.Equal("", b.pass.PlayerProduce.text);
	}

	[Theory]
	[InlineData(0, 3, 0, -3, 0)]
	[InlineData(0, 3, 1, 0, 0)]
	[InlineData(0, 10, 1, -10, 1)]
	[InlineData(1, 20, 1, -10, 2)]
	public void WinningAdvancesProgressAndOpensTheNextForceAtLevelTen(int force, int level, int slotOpen, int progress, int opened)
	{
		GameManager.PlayerSelectForce = force;
		// Sets the unlock slot for the level being won: level 3 maps to slot 3, and levels 10 and
		// 20 map to slot 9, because (level - 1) % 10 is 9 and level % 10 is 0 for them.
		BigMapControler.LevelUnLock[force, (level - 1) % 10 + (level % 10 == 0 ? 0 : 1)] = slotOpen;

		Ended(level, true);

		Assert.Equal(progress, BigMapControler.CurLockLevel[force]);
		// Only the force named by opened may have its big-map entry set; opened = 0 means no force
		// opens.
		for (int f = 1; f < 3; f++) Assert.Equal(f == opened ? 1 : 0, BigMapControler.BigLevelUnLock[f]);
		// The newly opened force also gets its first level unlocked.
		if (opened > 0) Assert.Equal(1, BigMapControler.LevelUnLock[opened, 0]);
	}

	[Fact]
	public void FinishedProgressIsLeftAlone()
	{
		// Progress already at 10 must stay unchanged when an earlier level is won.
		BigMapControler.CurLockLevel[0] = 10;
		Ended(3, true);
		Assert.Equal(10, BigMapControler.CurLockLevel[0]);
	}

	[Theory]
	[InlineData(31, 0, 1, 0, 0)]
	[InlineData(32, 1, 0, 1, 0)]
	[InlineData(36, 2, 0, 0, 1)]
	[InlineData(30, 2, 0, 0, 0)]
	public void ChallengeWinsScoreByAILevel(int level, int aiLevel, int easy, int normal, int hard)
	{
		// Levels 31, 32 and 36 each add one to the score for the matching AI level, while level 30
		// adds to none.
		GameManager.EnenmyAILevel = aiLevel;
		Ended(level, true);
		Assert.Equal(easy, GameScoreControler.EasyChallengeScore);
		Assert.Equal(normal, GameScoreControler.NormalChallengeScore);
		Assert.Equal(hard, GameScoreControler.HardChallengeScore);
	}

	[Theory]
	[InlineData(3, true, false, true)]
	[InlineData(3, true, true, false)]
	[InlineData(4, true, false, false)]
	[InlineData(3, false, false, false)]
	public void PayPromptOnlyOnLevelThreeWhileUnpaid(int level, bool win, bool paid, bool prompted)
	{
		// The payment call must carry this price, and setting G beforehand marks the game as paid.
		MiPayControler.payPrece[0] = 6;
		if (paid) PlayerPrefs.SetInt(GlobalGameDate.G, 1);

		Ended(level, win);

		// Exactly one payment call reaches the activity, and only for a won level 3 while G is
		// unset.
		Assert.Equal(prompted ? new[] { "MiPay(PAY_CODE_PLACEHOLDER, 6, 0)" } : new string[0], AndroidJavaObject.CallsOf("android.app.Activity"));
		// Neither outcome writes G, and GlobalGameDate.N is 1 only when G was already there.
		Assert.Equal(paid, PlayerPrefs.HasKey(GlobalGameDate.G));
		Assert.Equal(paid ? 1 : 0, GlobalGameDate.N);
	}

	[Fact]
	public void WinStepsThroughGoldAndNumberBeforeLeaving()
	{
		Battle b = Ended(5, true);
		// Right after the win, neither the gold animation nor the crystal number is shown.
		Assert.False(b.pass.GoldAnimation.gameObject.active);
		Assert.False(b.pass.GoldNum.gameObject.active);

		FrameLoop.Run(1.5f, 0.1f);
		Assert.True(b.pass.GoldAnimation.gameObject.active);
		Assert.Equal("normal", b.pass.GoldAnimation.AnimationName);
		// A click during the gold animation does not leave the scene.
		Click(b.pass);
		Assert.Null(Application.loadedLevelName);

		FrameLoop.Run(1.6f, 0.1f);
		Assert.True(b.pass.GoldNum.gameObject.active);
		// Once the number is shown, a click loads uiscene and sets the flags for coming back from
		// a level.
		Click(b.pass);
		Assert.Equal("uiscene", Application.loadedLevelName);
		Assert.True(GameManager.isBackLevel);
		Assert.False(GameManager.isGamePause);
	}

	[Fact]
	public void LossLeavesOnceTheLossAnimationIsOver()
	{
		Battle b = Ended(5, false);
		// A click before the loss animation has run does nothing; after 1.5 s the gold step is
		// skipped and a click leaves.
		Click(b.pass);
		Assert.Null(Application.loadedLevelName);

		FrameLoop.Run(1.5f, 0.1f);
		Assert.False(b.pass.GoldAnimation.gameObject.active);
		Click(b.pass);
		Assert.Equal("uiscene", Application.loadedLevelName);
	}
}
