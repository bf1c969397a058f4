/*
 * Builds a battle, takes one skill button and sets prices, resources, cooldowns or the selected
 * skill directly. It then steps frames and checks how the button draws itself: the count label,
 * the fill of the Foreground sprite, the Background tint, the highlight renderer and the depth.
 */
using UnityEngine;
using Xunit;

public class SkillButtonTests : SceneTest
{
	/// <summary>
	/// Tint of the Background sprite when the skill cannot be used.
	/// </summary>
	static readonly Color Grey = new Color(0.388f, 0.388f, 0.388f);

	static UISprite Sprite(UISkillCooling button, string name)
	{
		// Returns the first child sprite with that name, or null when there is none.
		foreach (UISprite sp in button.GetComponentsInChildren<UISprite>()) if (sp.name == name) return sp;
		return null;
	}

	[Fact]
	public void WorkerButtonCountsPeasantsAndFillsAtTen()
	{
		Battle b = new Battle(1, 1000);
		UISkillCooling button = b.SkillButton(0);
		b.playing.skillMakePrice[0] = 20;
		EnemyAI[] peasants = new EnemyAI[10];
		// Ten side-0 peasants fill the worker button, so the count turns red and Foreground is
		// full.
		for (int i = 0; i < 10; i++) peasants[i] = Build.Unit("Peasant", 0, 0, 0);

		FrameLoop.Step(0.1f);
		UILabel count = button.GetComponentInChildren<UILabel>();
		Assert.Equal("10", count.text);
		Assert.Equal(Color.red, count.color);
		Assert.Equal(1f, Sprite(button, "Foreground").fillAmount);

		// With one peasant dead, the count is 9 and white, the fill drops to 0 and Background goes
		// grey.
		peasants[0].curHp = 0;
		FrameLoop.Step(0.1f);
		Assert.Equal("9", count.text);
		Assert.Equal(Color.white, count.color);
		Assert.Equal(0f, Sprite(button, "Foreground").fillAmount);
		Assert.Equal(Grey, Sprite(button, "Background").color);
	}

	[Theory]
	[InlineData(0, 2, true)]
	[InlineData(0, 1, false)]
	[InlineData(2, 5, true)]
	[InlineData(2, 1, false)]
	[InlineData(1, 4, true)]
	[InlineData(1, 2, false)]
	public void ButtonIsGreyWhenItsResourceIsShort(int force, int index, bool paidInMp)
	{
		// Each force has one listed skill index paid in mana (2, 4 and 5 for forces 0, 1 and 2);
		// the other listed index is paid in gold, so the grey tint swaps when gold 100 and mana 0
		// become gold 0 and mana 100.
		GameManager.PlayerSelectForce = force;
		Battle b = new Battle(1, 1000);
		UISkillCooling button = b.SkillButton(index);
		b.playing.skillMakePrice[index] = 50;
		b.player.playerGolds = 100;
		b.player.MpPerSecond = 0;

		FrameLoop.Step(0.1f);
		Assert.Equal(paidInMp ? Grey : Color.white, Sprite(button, "Background").color);
		b.player.playerGolds = 0;
		b.player.playerMp = 100;
		FrameLoop.Step(0.1f);
		Assert.Equal(paidInMp ? Color.white : Grey, Sprite(button, "Background").color);
	}

	[Fact]
	public void CooldownCountsDownAtGameSpeedThenHighlightsTheSelectedSkill()
	{
		Battle b = new Battle(1, 1000);
		UISkillCooling button = b.SkillButton(1);
		b.playing.max_maketime[1] = 8;
		b.playing.SkillType = 1;
		EnemyAI.gamespeed = 2;
		button.now_time = 4;

		// At game speed 2, a 0.5 s step takes 1 s off the cooldown: 4 becomes 3 and the fill is 3
		// / 8 = 0.375. While the skill is cooling, the highlight stays off and the depth is 13.
		FrameLoop.Step(0.5f);
		Assert.Equal(3f, button.now_time);
		Assert.Equal(0.375f, Sprite(button, "Foreground").fillAmount);
		Assert.False(button.AnimationButton.renderer.enabled);
		Assert.Equal(13, button.BackGroundSprite.depth);

		// Three more steps bring the cooldown to 0, and because skill 1 is selected the highlight
		// turns on at depth 101.
		FrameLoop.Run(1.5f, 0.5f);
		Assert.Equal(0f, button.now_time);
		Assert.Equal(0f, Sprite(button, "Foreground").fillAmount);
		Assert.True(button.AnimationButton.renderer.enabled);
		Assert.Equal(101, button.BackGroundSprite.depth);
	}

	[Fact]
	public void CooldownEndMovesTheTeachingStep()
	{
		GUIControler.GameSelectLevel = 9;
		ScriptGlobleDate.Script_LocalSystemVariates[0] = 2;
		Battle b = new Battle(1, 1000);
		UISkillCooling button = b.SkillButton(3);
		b.playing.max_maketime[3] = 1;
		button.now_time = 1;

		// On level 9 at teaching step 2, the step moves to 3 only after the second half-second,
		// when the cooldown of 1 has run out.
		FrameLoop.Run(0.5f, 0.5f);
		Assert.Equal(2, ScriptGlobleDate.Script_LocalSystemVariates[0]);
		FrameLoop.Run(0.5f, 0.5f);
		Assert.Equal(3, ScriptGlobleDate.Script_LocalSystemVariates[0]);
	}

	[Fact]
	public void HiddenButtonKeepsItsHighlightForWhenItIsShown()
	{
		Battle b = new Battle(1, 1000);
		UISkillCooling button = b.SkillButton(2);
		b.playing.SkillType = 2;
		FrameLoop.Step(0.1f);
		Assert.True(button.AnimationButton.renderer.enabled);

		// Hiding turns both renderers off on the next frame, and showing brings them back at once
		// without a frame.
		button.setVisible(false);
		FrameLoop.Step(0.1f);
		Assert.False(button.AnimationButton.renderer.enabled);
		Assert.False(button.AnimationMoney.skeletonAnimation.renderer.enabled);
		button.setVisible(true);
		Assert.True(button.AnimationButton.renderer.enabled);
		Assert.True(button.AnimationMoney.skeletonAnimation.renderer.enabled);
	}
}
