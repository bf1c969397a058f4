using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The game keeps its state in statics and the stand-in keeps one scene: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a cleared scene, a fixed seed and the game's statics as first loaded.</summary>
public abstract class SceneTest
{
	static readonly List<KeyValuePair<FieldInfo, object>> initial = Capture();

	protected SceneTest()
	{
		FrameLoop.Clear(7);
		foreach (KeyValuePair<FieldInfo, object> f in initial) f.Key.SetValue(null, Copy(f.Value));
	}

	static List<KeyValuePair<FieldInfo, object>> Capture()
	{
		List<KeyValuePair<FieldInfo, object>> fields = new List<KeyValuePair<FieldInfo, object>>();
		foreach (Type t in typeof(GameManager).Assembly.GetTypes())
		{
			RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) fields.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
		}
		return fields;
	}

	static object Copy(object value)
	{
		Array array = value as Array;
		return array != null ? array.Clone() : value;
	}

	/// <summary>Living units tagged "Player" of a side, with the given EnemyID.</summary>
	protected static List<EnemyAI> Units(int force, int enemyId)
	{
		List<EnemyAI> found = new List<EnemyAI>();
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Player"))
		{
			EnemyAI unit = go.GetComponent<EnemyAI>();
			if (unit.froceID == force && unit.EnemyID == enemyId && unit.curHp > 0) found.Add(unit);
		}
		return found;
	}

	/// <summary>The skill effects cast so far (the skill prefabs are tagged "Skill").</summary>
	protected static List<PlayerSkillAI> Skills()
	{
		List<PlayerSkillAI> found = new List<PlayerSkillAI>();
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Skill")) found.Add(go.GetComponent<PlayerSkillAI>());
		return found;
	}
}
