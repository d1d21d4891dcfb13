using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds what a scene would hold: objects under an inactive root get their inspector fields, then Play wakes them.</summary>
static class TestScene
{
	public static GameObject root;
	static Dictionary<FieldInfo, object> initial;

	static object Copy(object value) => value is System.Array a ? a.Clone()
		: value is IList || value is IDictionary ? System.Activator.CreateInstance(value.GetType(), value) : value;

	/// <summary>A new install: no objects, no saved data, the game's statics as at start.</summary>
	public static void New() => Start(false);

	/// <summary>The program started again: saved data stays.</summary>
	public static void Restart() => Start(true);

	static void Start(bool keepSavedData)
	{
		EngineLoop.Reset(keepSavedData);
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			foreach (System.Type t in typeof(PlayerStats).Assembly.GetTypes())
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!t.ContainsGenericParameters && !f.IsLiteral && !f.IsInitOnly)
					{
						initial[f] = Copy(f.GetValue(null));
					}
				}
			}
		}
		foreach (var pair in initial)
		{
			pair.Key.SetValue(null, Copy(pair.Value));
		}
		root = new GameObject("Scene");
		root.SetActive(false);
	}

	public static T Add<T>(string name = null, Component parent = null) where T : Component
	{
		var go = new GameObject(name ?? typeof(T).Name);
		go.transform.parent = parent == null ? root.transform : parent.transform;
		return go.AddComponent<T>();
	}

	/// <summary>Gives each empty widget or object field of c a child of that name, as a prefab holds them.</summary>
	public static T Fill<T>(T c) where T : Component
	{
		foreach (FieldInfo f in c.GetType().GetFields())
		{
			if (f.GetValue(c) == null && (f.FieldType == typeof(GameObject)
				|| typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.Assembly != typeof(PlayerStats).Assembly))
			{
				var go = new GameObject(f.Name);
				go.transform.parent = c.transform;
				f.SetValue(c, f.FieldType == typeof(GameObject) ? go : typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(go, null));
			}
		}
		return c;
	}

	/// <summary>An UpgradeManager with its power, handling and braking rows.</summary>
	public static UpgradeManager Upgrades(Component parent = null)
	{
		UpgradeManager up = Fill(Add<UpgradeManager>("Upgrades", parent));
		up.power = Fill(Add<UpgradeItemManager>("power", up));
		up.handling = Fill(Add<UpgradeItemManager>("handling", up));
		up.braking = Fill(Add<UpgradeItemManager>("braking", up));
		return up;
	}

	public static void Play() => root.SetActive(true);

	public static void Run(float seconds, float dt = 0.02f)
	{
		for (int i = 0; i < (int)System.Math.Round(seconds / dt); i++)
		{
			EngineLoop.Frame(dt);
		}
	}

	public static void Click(Component button) => button.gameObject.SendMessage("OnClick");
}
