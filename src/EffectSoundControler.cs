/*
 * Keeps this object's AudioSource in step with the global isEffectOn switch, pausing it when
 * effects are off and playing it when they are on.
 */
using UnityEngine;

public class EffectSoundControler : MonoBehaviour {

    private AudioSource soundEffect;
	// Use this for initialization
	void Start () {
        soundEffect = GetComponent<AudioSource>();
        if (!GameMusicAudioContronler.isEffectOn)
        {
            soundEffect.audio.Pause();
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (!GameMusicAudioContronler.isEffectOn)
        {
            if(soundEffect != null && soundEffect.audio.isPlaying)
            {
                soundEffect.audio.Pause();
                
            }
        }
        if (GameMusicAudioContronler.isEffectOn)
        {
            // Because this runs every frame, a clip that ends while effects are on is played
            // again.
            if (soundEffect != null && !soundEffect.audio.isPlaying)
            {
                soundEffect.audio.Play();
            }
        }
	}
}
