// Stand-in for the Unity engine's player loop. Stand-in only: the example and the tests call it in
// place of the engine to clear the scene and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class FrameLoop
	{
		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int lastFrame;
		}

		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static int frameCount { get; private set; }

		/// <summary>Empties the scene and every kept record, and seeds Random.</summary>
		public static void Clear(int seed = 0)
		{
			scene.Clear();
			routines.Clear();
			pendingDestroy.Clear();
			frameCount = 0;
			Time.Reset();
			Random.seed = seed;
			GL.Clear();
			Debug.Logged.Clear();
			Application.Reset();
			PlayerPrefs.DeleteAll();
			Handheld.MoviesPlayed.Clear();
			AndroidJavaObject.Reset();
		}

		/// <summary>Takes a built hierarchy out of the scene: an asset that only Instantiate copies.</summary>
		public static GameObject MakePrefab(GameObject root)
		{
			scene.Remove(root);
			root.inScene = false;
			foreach (Transform child in root.transform.children) MakePrefab(child.gameObject);
			return root;
		}

		internal static void AddToScene(GameObject go)
		{
			go.inScene = true;
			scene.Add(go);
		}

		/// <summary>Active objects of the scene, in the order they were made.</summary>
		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in scene.ToArray())
				if (!go.destroyed && go.active) yield return go;
		}

		/// <summary>
		/// One frame: Start once before a behaviour's first Update, FixedUpdate, Update, the waiting
		/// coroutines, OnPostRender on the main camera's behaviours, then pending Destroys.
		/// </summary>
		public static void Step(float deltaTime)
		{
			frameCount++;
			Time.Advance(deltaTime);
			GL.Clear();
			List<MonoBehaviour> running = Running();
			foreach (MonoBehaviour b in running)
			{
				if (b.started || !IsRunning(b)) continue;
				b.started = true;
				IEnumerator body = Call(b, "Start") as IEnumerator;
				if (body != null) { Routine r = new Routine { owner = b, body = body, lastFrame = frameCount }; if (body.MoveNext()) routines.Add(r); }
			}
			foreach (MonoBehaviour b in running) if (IsRunning(b)) Call(b, "FixedUpdate");
			foreach (MonoBehaviour b in running) if (IsRunning(b)) Call(b, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (r.lastFrame == frameCount || !IsRunning(r.owner)) continue;
				WWW www = r.body.Current as WWW;
				if (www != null && !www.isDone) continue;
				r.lastFrame = frameCount;
				if (!r.body.MoveNext()) routines.Remove(r);
			}
			Camera cam = Camera.main;
			if (cam != null)
				foreach (Component c in cam.gameObject.components.ToArray())
					if (c is MonoBehaviour && IsRunning((MonoBehaviour)c)) Call((MonoBehaviour)c, "OnPostRender");
			foreach (Object o in pendingDestroy.ToArray()) DestroyNow(o);
			pendingDestroy.Clear();
		}

		/// <summary>Runs frames of deltaTime until seconds of game time have passed.</summary>
		public static void Run(float seconds, float deltaTime)
		{
			for (float t = 0; t < seconds - 1e-4f; t += deltaTime) Step(deltaTime);
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects())
				foreach (Component c in go.components)
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		static bool IsRunning(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.inScene && !b.gameObject.destroyed && b.gameObject.active;
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			scene.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		/// <summary>Calls a message method with no parameters (any access) if the behaviour has one.</summary>
		static object Call(MonoBehaviour b, string name)
		{
			string key = b.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			return m == null ? null : Invoke(m, b, null);
		}

		/// <summary>Invokes through reflection and lets the script's own exception through.</summary>
		internal static object Invoke(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}
	}
}
