/*
 * Checks the sound, ad and movie pieces: GameMusicAudioContronler picks and controls the
 * background track, EffectSoundControler follows the effect toggle each frame, AdunionIns forwards
 * calls to the Android side, and PlayMovie plays the intro and then loads the menu. Each
 * AudioSource records the calls made on it, so the tests compare call lists rather than sound.
 */
using System;
using UnityEngine;
using Xunit;

public class MediaTests : SceneTest
{
	static GameMusicAudioContronler Music(bool isGameUI)
	{
		GameObject go = new GameObject("Music");
		GameMusicAudioContronler music = go.AddComponent<GameMusicAudioContronler>();
		music.BackGroundSource = go.AddComponent<AudioSource>();
		music.IsGameUI = isGameUI;
		// Three named clips, so the chosen track shows up by name in the recorded calls.
		music.BackGroundClip = new AudioClip[3];
		for (int i = 0; i < 3; i++) music.BackGroundClip[i] = new AudioClip { name = "track" + i };
		return music;
	}

	[Fact]
	public void BattleMusicLoopsTheForceTrackAndPlayPauseAreNotIssuedTwice()
	{
		GameManager.PlayerSelectForce = 2;
		GameMusicAudioContronler music = Music(false);
		FrameLoop.Step(0.1f);
		AudioSource source = music.BackGroundSource;
		Assert.True(source.loop);
		// PlayerSelectForce 2 picks track2 and loops it.
		Assert.Equal(new[] { "Play track2" }, source.Calls);

		music.BGMusicPause();
		music.BGMusicPause();
		music.BGMusicPlay();
		music.BGMusicPlay();
		music.PlayGameStart();
		// A repeated pause or play adds no call; PlayGameStart then plays track1 without looping.
		Assert.Equal(new[] { "Play track2", "Pause", "Play track2", "Play track1" }, source.Calls);
		Assert.False(source.loop);
	}

	[Fact]
	public void MusicOffAtStartStaysOff()
	{
		GameMusicAudioContronler.isMusicOn = false;
		GameMusicAudioContronler music = Music(true);
		FrameLoop.Step(0.1f);
		music.PlayGameStart();
		music.BGMusicPause();
		Assert.Empty(music.BackGroundSource.Calls);
		// With music off the clip is still set to track0 for the game UI, but nothing is played or
		// paused.
		Assert.Equal("track0", music.BackGroundSource.clip.name);
	}

	[Fact]
	public void EffectsFollowTheToggleEachFrame()
	{
		GameMusicAudioContronler.isEffectOn = false;
		GameObject go = new GameObject("Effect");
		AudioSource effect = go.AddComponent<AudioSource>();
		go.AddComponent<EffectSoundControler>();

		FrameLoop.Step(0.1f);
		Assert.False(effect.isPlaying);
		GameMusicAudioContronler.isEffectOn = true;
		FrameLoop.Step(0.1f);
		Assert.True(effect.isPlaying);
		FrameLoop.Step(0.1f);
		GameMusicAudioContronler.isEffectOn = false;
		FrameLoop.Step(0.1f);
		Assert.False(effect.isPlaying);
		// The effect source has no clip, so its play call shows an empty name; the frame where
		// nothing changed adds no call.
		Assert.Equal(new[] { "Pause", "Play ", "Pause" }, effect.Calls);
	}

	[Fact]
	public void AdCallsReachTheAndroidSide()
	{
		const string ads = "com.BrideZo.Legions.en.MainActivity";
		AdunionIns.Instance.InitAdunionInsCs();
		AdunionIns.Instance.ShowFullScreenAdCs();
		AdunionIns.Instance.ShowFaceBook();
		AdunionIns.Instance.ShowBannerAdCs(AdUnionBannerPos.POS_MID_BOTTOM);
		AdunionIns.Instance.CloseBannerAdCs();
		Assert.False(AdunionIns.Instance.GetAdsIsShow());
		// GetAdsIsShow reads a static on the activity class, so setting that static changes the
		// next read.
		new AndroidJavaClass(ads).SetStatic("ADSisShow", true);

		Assert.True(AdunionIns.Instance.GetAdsIsShow());
		// The middle-bottom banner position reaches the Android side as 7.
		Assert.Equal(new[] { "initShowADS(android.app.Activity)", "ShowFullAd()", "ShowFaceBook()", "showADS(7)", "CloseADS()" }, AndroidJavaObject.CallsOf(ads));
	}

	[Fact]
	public void AdCallsBeforeInitFail()
	{
		// Before InitAdunionInsCs has run, ad calls throw NullReferenceException.
		Assert.Throws<NullReferenceException>(() => AdunionIns.Instance.ShowFullScreenAdCs());
		Assert.Throws<NullReferenceException>(() => AdunionIns.Instance.GetAdsIsShow());
	}

	[Fact]
	public void IntroMoviePlaysThenLoadsTheMenuOnce()
	{
		new GameObject("Movie").AddComponent<PlayMovie>();

		// The movie plays at once, but the menu load comes after 0.9 s and by 1.1 s.
		FrameLoop.Run(0.9f, 0.1f);
		Assert.Equal(new[] { "test.mp4" }, Handheld.MoviesPlayed);
		Assert.Null(Application.loadedLevelName);
		FrameLoop.Run(0.2f, 0.1f);
		Assert.Equal("uiscene", Application.loadedLevelName);
		// A later load is not overridden, so the menu is loaded only once.
		Application.LoadLevel("elsewhere");
		FrameLoop.Run(3f, 0.1f);
		Assert.Equal("elsewhere", Application.loadedLevelName);
	}
}
