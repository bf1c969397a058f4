/*
 * Plays a full-screen movie when the scene starts, then loads the uiscene level after about one
 * second of frame time.
 */
using UnityEngine;

public class PlayMovie : MonoBehaviour {

	// Use this for initialization
	void Start () {

        Handheld.PlayFullScreenMovie("test.mp4", Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.Fill);

        time = 0;

        isplay = true;
	}
    private bool isplay;
    private float time;
	// Update is called once per frame
	void Update () {

        if (isplay)
        {
            time += Time.deltaTime;
            if (time >= 1)
            {
                time = 0;
                // Clearing the flag stops the level load from repeating.
                isplay = false;
                Application.LoadLevel("uiscene");
            }
        }
	}
}
