using UnityEngine;
using Xunit;

public class BattleMenuTests : SceneTest
{
	static Battle Started(int level = 5)
	{
		GUIControler.GameSelectLevel = level;
		Battle b = new Battle(1, 1000);
		FrameLoop.Step(0.1f);
		return b;
	}

	static DialogText OpenDialog() { return GameObject.Find("Dialog(Clone)").GetComponent<DialogText>(); }

	[Fact]
	public void MenuButtonsPauseResumeOpenSkillsAndLeave()
	{
		Battle b = Started();

		b.Click("GamePause");
		Assert.True(GameManager.isGamePause);
		Assert.True(b.gui.PauseUI.active);
		Assert.False(b.gui.GameRunUI.active);
		b.Click("GamePause");
		Assert.False(GameManager.isGamePause);
		Assert.False(b.gui.PauseUI.active);
		Assert.True(b.gui.GameRunUI.active);

		b.Click("ShowSkill");
		Assert.True(b.gui.SkillUI.active);
		b.Click("CloseUI");
		Assert.False(b.gui.SkillUI.active);
		b.Click("GameRate");
		b.Click("MoreGames");
		Assert.Equal(2, Application.OpenedURLs.Count);

		b.Click("Back_MainMenu");
		DialogText dialog = OpenDialog();
		Assert.Equal("是否返回主菜单？", dialog.textlabel.text);
		FrameLoop.Step(0.1f);
		dialog.Button_yes.transform.parent.gameObject.GetComponent<UIButtonMessage>().OnClick();
		Assert.Equal("uiscene", Application.loadedLevelName);
		Assert.False(GameManager.isGameDialog);
		b.Click("Back_MainMenuQuit");
		Assert.True(GameManager.isBackLevel);
	}

	[Theory]
	[InlineData("script")]
	[InlineData("dialog")]
	[InlineData("teaching")]
	public void PauseIsRefusedDuringAScriptADialogOrTeaching(string busy)
	{
		Battle b = Started();
		ScriptGlobleDate.ScriptIsRunning = busy == "script";
		GameManager.isGameDialog = busy == "dialog";
		PlayingGUIManager.IsInTeaching = busy == "teaching";

		b.Click("GamePause");

		Assert.False(GameManager.isGamePause);
		Assert.False(b.gui.PauseUI.active);
	}

	[Fact]
	public void OnlyOneConfirmDialogAndNoRestartOrResumeUnderIt()
	{
		Battle b = Started();
		b.Click("Back_MainMenu");
		b.Click("Back_MainMenu");
		Assert.Single(b.gui.GetComponentsInChildren<DialogText>());

		GameManager.isGamePause = true;
		b.Click("GameRestart");
		b.Click("GameBack");
		Assert.Null(Application.loadedLevelName);
		Assert.True(GameManager.isGamePause);
	}

	[Theory]
	[InlineData(1, true, false, 5, 0, "panel")]
	[InlineData(1, true, false, 3, 0, "none")]
	[InlineData(2, true, false, 0, 0, "panel")]
	[InlineData(1, false, true, 9, 0, "notice")]
	[InlineData(18, false, false, 0, 0, "notice")]
	[InlineData(18, false, false, 0, 1, "panel")]
	[InlineData(1, false, false, 7, 0, "notice")]
	[InlineData(1, false, false, 9, 0, "panel")]
	public void SkillPanelFollowsTeachingAndLevelRules(int level, bool teaching, bool showTeaching, int step, int var4, string shown)
	{
		Battle b = Started(level);
		PlayingGUIManager.IsInTeaching = teaching;
		PlayingGUIManager.ShowTeaching = showTeaching;
		ScriptGlobleDate.Script_LocalSystemVariates[0] = step;
		ScriptGlobleDate.Script_LocalSystemVariates[4] = var4;

		b.Click("ShowSkill");

		Assert.Equal(shown == "panel", b.gui.SkillUI.active);
		GameObject notice = GameObject.Find("Dialog(Clone)");
		Assert.Equal(shown == "notice", notice != null);
		if (notice != null)
		{
			Assert.Equal("暂时无法使用", notice.GetComponent<DialogText>().textlabel.text);
			Assert.Equal(-1, notice.GetComponent<DialogText>().DilaTextType);
			Assert.True(GameManager.isGamePause);
		}
	}

	[Fact]
	public void SecondSkillPressClosesThePanel()
	{
		Battle b = Started();
		b.Click("ShowSkill");
		b.Click("ShowSkill");
		Assert.False(b.gui.SkillUI.active);
		Assert.True(b.gui.GameRunUI.active);
	}

	[Theory]
	[InlineData(5, true)]
	[InlineData(31, false)]
	public void RestartResetsTheSaveOnlyOnStoryLevels(int level, bool reset)
	{
		Battle b = Started(level);
		BigMapControler.CurLockLevel[0] = -4;

		b.Click("GameRestart");

		Assert.Equal("loading", Application.loadedLevelName);
		Assert.Equal(reset, PlayerPrefs.HasKey(RecordGameDate.NewGameName + "CurLockLevel0"));
		Assert.Equal(reset ? 0 : -4, BigMapControler.CurLockLevel[0]);
		Assert.Equal(reset ? 1 : 0, BigMapControler.LevelUnLock[0, 0]);
	}
}
