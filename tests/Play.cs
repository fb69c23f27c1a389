using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Engine state and the scripts' statics are global, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new launch of the game on an empty engine with empty prefs, built by the
/// example's scenes; no script may throw.
/// </summary>
public abstract class Play : IDisposable
{
	protected readonly List<string> log = new List<string>();

	protected Play()
	{
		Host.Reset();
		Launch();
		Scenes.Register();
		Host.Log = log.Add;
	}

	public void Dispose()
	{
		Assert.DoesNotContain(log, l => l.StartsWith("Exception:"));
	}

	static Dictionary<FieldInfo, object> initial;

	/// <summary>The game's statics as a new launch of the program has them, noted before any test ran the game.</summary>
	protected static void Launch()
	{
		initial ??= typeof(GameManager).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		foreach (KeyValuePair<FieldInfo, object> field in initial)
			field.Key.SetValue(null, field.Value);
	}

	protected static void Load(string scene)
	{
		Host.LoadScene(scene);
		Host.Frame();
	}

	protected static GameObject Obj(string name)
	{
		return Host.Objects.First(g => g.name == name);
	}

	protected static T Get<T>(string name)
	{
		return Obj(name).GetComponent<T>();
	}

	protected static string Shown(string name)
	{
		GUIText text = Get<GUIText>(name);
		return text ? text.text : Get<Text>(name).text;
	}

	protected static float Alpha(string name)
	{
		return Get<GUITexture>(name).color.a;
	}

	protected static void Tap(string name)
	{
		Rect r = Get<GUITexture>(name).GetScreenRect();
		Host.Tap(new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0));
	}

	/// <summary>The menu page that is open.</summary>
	protected static string Page()
	{
		return Host.Objects.Single(g => g.transform.parent && g.transform.parent.gameObject.name == "Canvas" && g.activeSelf).name;
	}

	/// <summary>A level as the player starts it: the first-time help closed by a tap, then the task panel tapped.</summary>
	protected static void StartLevel(string scene, int level)
	{
		PlayerPrefs.SetInt(scene == "1_CityTheme" ? MyGameprefs.Current1Level : MyGameprefs.Current2Level, level);
		Load(scene);
		Host.Tap(Vector3.zero);
		Tap("Panel_Task");
	}

	protected static void Hit(params string[] names)
	{
		foreach (string name in names) {
			Host.Collide(GameObject.FindWithTag("Dinos"), Obj(name));
			Host.Frame();
		}
	}
}
