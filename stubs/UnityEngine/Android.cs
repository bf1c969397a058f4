// Stand-in for the Unity engine's Android bridge (AndroidJavaClass, AndroidJavaObject). The Android
// side is not rebuilt: each Java class name keeps its static fields and a log of the calls made on
// it; UnityPlayer's currentActivity is one activity object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		const string Player = "com.unity3d.player.UnityPlayer";
		const string Activity = "android.app.Activity";
		static readonly Dictionary<string, Dictionary<string, object>> statics = new Dictionary<string, Dictionary<string, object>>();
		static readonly Dictionary<string, List<string>> calls = new Dictionary<string, List<string>>();
		protected readonly string className;

		public override string ToString() { return className; }

		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args) { Record(methodName, args); }

		public void Dispose() { }

		/// <summary>The calls made on a Java class and its objects, as "method(arg, ...)".</summary>
		public static List<string> CallsOf(string className)
		{
			List<string> list;
			return calls.TryGetValue(className, out list) ? list : new List<string>();
		}

		protected void Record(string methodName, object[] args)
		{
			if (!calls.ContainsKey(className)) calls[className] = new List<string>();
			calls[className].Add(methodName + "(" + string.Join(", ", Array.ConvertAll(args, a => Convert.ToString(a))) + ")");
		}

		protected static Dictionary<string, object> StaticsOf(string className)
		{
			if (!statics.ContainsKey(className)) statics[className] = new Dictionary<string, object>();
			return statics[className];
		}

		internal static void Reset()
		{
			statics.Clear();
			calls.Clear();
			StaticsOf(Player)["currentActivity"] = new AndroidJavaObject(Activity);
		}

		static AndroidJavaObject() { Reset(); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }

		/// <summary>A field nothing set gives its default.</summary>
		public T GetStatic<T>(string fieldName)
		{
			object value;
			return StaticsOf(className).TryGetValue(fieldName, out value) ? (T)value : default(T);
		}

		public void SetStatic<T>(string fieldName, T value) { StaticsOf(className)[fieldName] = value; }
	}
}
