/*
 * Picks and loops a background track at start and lets other code resume it, pause it or switch to
 * the one-shot start clip, following the static isMusicOn setting. The private MusicOn flag
 * records whether this source was started, so repeated play or pause calls do nothing.
 */
using UnityEngine;

public class GameMusicAudioContronler : MonoBehaviour
{
    public AudioSource BackGroundSource;
    //0,1,2，3 背景音乐，开始，结束，cry
    public AudioClip[] BackGroundClip = new AudioClip[3];
    public bool IsGameUI;

    private bool MusicOn;

    public static bool isMusicOn = true;
    public static bool isEffectOn = true;

    void Start()
    {
        if (IsGameUI)
        {
            BackGroundSource.clip = BackGroundClip[0];
        }
        else
        {
            // Outside the game UI the chosen side picks the track; for example, PlayerSelectForce
            // 2 plays BackGroundClip[2].
            BackGroundSource.clip = BackGroundClip[GameManager.PlayerSelectForce];
        }
        BackGroundSource.loop = true;
        if (isMusicOn)
        {
            MusicOn = true;
            BackGroundSource.Play();
        }
    }

    public void BGMusicPlay()
    {
        if (!MusicOn)
        {
            MusicOn = true;
            BackGroundSource.Play();
        }
    }

    public void BGMusicPause()
    {
        if (MusicOn)
        {
            MusicOn = false;
            BackGroundSource.Pause();
        }
    }

    /// <summary>
    /// Replaces the looping track with clip 1 and plays it once. MusicOn is left unchanged, so
    /// BGMusicPause and BGMusicPlay still act on this source.
    /// </summary>
    public void PlayGameStart()
    {
        if (isMusicOn)
        {
            BackGroundSource.clip = BackGroundClip[1];
            BackGroundSource.loop = false;
            BackGroundSource.Play();
        }
    }
}
