// Stand-in for the Unity engine: input, time, screen, application, scenes, prefs, log and
// resources, as static state that the Host drives.
using System.IO;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool down, up;
		internal static KeyCode key;

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode k) { return k == key; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Settable here, starting at 1280 by 800; Unity's are read-only and report the real
		/// display.
		/// </summary>
		public static int width = 1280, height = 800;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name)
		{
			Host.pending = name;
		}

		public static void OpenURL(string url)
		{
			Host.Log("OpenURL " + url);
		}
	}

	public static class PlayerPrefs
	{
		public static int GetInt(string key, int defaultValue = 0)
		{
			return Host.Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Host.Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static void SetInt(string key, int value) { Host.Prefs[key] = value; }
		public static void SetString(string key, string value) { Host.Prefs[key] = value; }
		public static bool HasKey(string key) { return Host.Prefs.ContainsKey(key); }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Log("" + message);
		}
	}

	/// <summary>Reads files from the Resources folder beside the program.</summary>
	public static class Resources
	{
		/// <summary>
		/// Any matching file, whatever its extension, comes back as a TextAsset here; Unity returns
		/// the asset's own type.
		/// </summary>
		public static Object Load(string path)
		{
			string dir = Path.Combine(System.AppContext.BaseDirectory, "Resources");
			foreach (string file in Directory.GetFiles(dir, path + ".*"))
				return new TextAsset { name = path, text = File.ReadAllText(file) };
			return null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Host.pending = sceneName;
		}
	}
}
