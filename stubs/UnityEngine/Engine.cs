// Stand-in for the Unity engine's services: Time, Debug, Application, PlayerPrefs, Screen, Camera,
// Renderer, Collider, GL, Material, AudioSource, AudioClip, Handheld, Mesh and the attributes.
// What a run would show or send (log, URLs, GL vertices, movies) is kept so a run can print it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float fixedDeltaTime = 0.02f;

		internal static void Advance(float dt) { deltaTime = dt; }
		internal static void Reset() { deltaTime = 0; fixedDeltaTime = 0.02f; }
	}

	public static class Debug
	{
		public static readonly List<string> Logged = new List<string>();
		/// <summary>
		/// Only stores the message in Logged; Unity also writes it to the console.
		/// </summary>
		public static void Log(object message) { Logged.Add(message == null ? "Null" : message.ToString()); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; }
		public static bool quitRequested { get; private set; }
		public static readonly List<string> OpenedURLs = new List<string>();

		/// <summary>
		/// LoadLevel, Quit and OpenURL only record the request here; Unity loads the scene, quits
		/// the player or opens the browser.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevelName = name; }
		public static void Quit() { quitRequested = true; }
		public static void OpenURL(string url) { OpenedURLs.Add(url); }

		internal static void Reset() { loadedLevelName = null; quitRequested = false; OpenedURLs.Clear(); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory for the process only, whereas Unity writes PlayerPrefs to disk.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key, string defaultValue = "") { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, writable 800 by 480; in Unity these are read-only and report the real screen.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public class Camera : Behaviour
	{
		/// <summary>The camera of the active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera cam = go.GetComponent<Camera>();
					if (cam != null) return cam;
				}
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		/// <summary>Plain mapping: world minus camera position plus half the screen.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			// Ignores the camera's projection, which Unity's WorldToScreenPoint applies.
			return position - transform.position + new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component
	{
		public Bounds bounds;
	}

	public class Material : Object
	{
		public bool SetPass(int pass) { return pass == 0; }
	}

	/// <summary>Keeps the vertices drawn in the current frame, each with the colour it was drawn in.</summary>
	public static class GL
	{
		public const int QUADS = 7;
		public static readonly List<Vector3> Vertices = new List<Vector3>();
		public static readonly List<UnityEngine.Color> Colors = new List<UnityEngine.Color>();
		static UnityEngine.Color current = UnityEngine.Color.white;

		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadOrtho() { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Color(UnityEngine.Color c) { current = c; }
		public static void Vertex3(float x, float y, float z) { Vertices.Add(new Vector3(x, y, z)); Colors.Add(current); }

		internal static void Clear() { Vertices.Clear(); Colors.Clear(); current = UnityEngine.Color.white; }
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Keeps the calls made on it, so a run can print what would have sounded.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public List<string> Calls = new List<string>();

		public void Play() { isPlaying = true; Calls.Add("Play " + (clip == null ? "" : clip.name)); }
		public void Pause() { isPlaying = false; Calls.Add("Pause"); }
		public void PlayOneShot(AudioClip oneShot) { Calls.Add("PlayOneShot " + (oneShot == null ? "" : oneShot.name)); }
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

	public static class Handheld
	{
		public static readonly List<string> MoviesPlayed = new List<string>();

		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			// Records the path and plays nothing, unlike Unity, which shows the movie.
			MoviesPlayed.Add(path);
			return true;
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public int vertexCount { get { return vertices.Length; } }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}
