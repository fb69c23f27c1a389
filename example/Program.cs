// The start: builds the scenes on the engine stand-in, loads the menu and plays what is typed,
// one command a line (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static readonly string[] Movers = { "Animal1", "TargetPanelNew", "Btn_Target", "MissionsTask", "RatePopup", "SharePopup", "ExitPopUp", "Ttl_Lf", "Btn_Home_LF", "Btn_Retry_LF", "Btn_Mg_LF" };

	public static void Main()
	{
		Scenes.Register();
		Host.LoadScene("Menu_New");
		Host.Frame();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0 && !Command(words))
				Console.WriteLine("can't do: " + line.Trim());
		}
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static GameObject Named(string name)
	{
		return Host.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	static bool Command(string[] w)
	{
		switch (w[0]) {
		case "scene":
			Host.LoadScene(w[1]);
			Host.Frame();
			return true;
		case "wait":
			Host.Run(Number(w[1]));
			return true;
		case "tap":
			if (w.Length == 3) {
				Host.Tap(new Vector3(Number(w[1]), Number(w[2]), 0));
				return true;
			}
			GameObject button = Named(w[1]);
			if (!button || !button.GetComponent<GUITexture>())
				return false;
			Rect r = button.GetComponent<GUITexture>().GetScreenRect();
			Host.Tap(new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0));
			return true;
		case "key":
			if (!Enum.TryParse(w[1], out KeyCode key))
				return false;
			Host.Key(key);
			return true;
		case "call":
			return Call(w);
		case "hit":
			GameObject target = Named(w[1]);
			if (!target || !GameObject.FindWithTag("Dinos"))
				return false;
			Host.Collide(GameObject.FindWithTag("Dinos"), target);
			Host.Frame();
			return true;
		case "screen":
			Screen.width = int.Parse(w[1]);
			Screen.height = int.Parse(w[2]);
			return true;
		case "show":
			Show();
			return true;
		case "prefs":
			foreach (string k in Host.Prefs.Keys.OrderBy(k => k, StringComparer.Ordinal))
				Console.WriteLine(k + " = " + Host.Prefs[k]);
			return true;
		}
		return false;
	}

	/// <summary>Calls a public method of the first active component of the type, as a UI button does, then runs a frame.</summary>
	static bool Call(string[] w)
	{
		string[] parts = w[1].Split('.');
		Type type = typeof(GameManager).Assembly.GetType(parts[0]);
		if (type == null || parts.Length != 2)
			return false;
		Component script = Host.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c);
		MethodInfo[] methods = type.GetMethods().Where(m => m.Name == parts[1] && m.GetParameters().Length == w.Length - 2).ToArray();
		object[] args = w.Skip(2).Cast<object>().ToArray();
		MethodInfo method = methods.FirstOrDefault(m => args.Length == 0 || m.GetParameters()[0].ParameterType == typeof(string));
		if (args.Length == 1 && int.TryParse(w[2], out int n) && methods.Any(m => m.GetParameters()[0].ParameterType == typeof(int))) {
			method = methods.First(m => m.GetParameters()[0].ParameterType == typeof(int));
			args[0] = n;
		}
		if (!script || method == null)
			return false;
		try {
			method.Invoke(script, args);
		} catch (TargetInvocationException e) {
			Console.WriteLine("Exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + type.Name + "." + method.Name + ")");
		}
		Host.Frame();
		return true;
	}

	/// <summary>The scene, the time scale, then what each active object shows.</summary>
	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale);
		foreach (GameObject g in Host.Objects.Where(g => g.activeInHierarchy)) {
			string s = "";
			GUIText guiText = g.GetComponent<GUIText>();
			if (guiText && guiText.enabled && guiText.text != "")
				s += " text \"" + guiText.text.Replace("\n", "\\n") + "\"" + (guiText.fontSize > 0 ? " font " + guiText.fontSize : "");
			Text text = g.GetComponent<Text>();
			if (text && text.enabled && text.text != "")
				s += " text \"" + text.text + "\"";
			GUITexture texture = g.GetComponent<GUITexture>();
			if (texture && texture.enabled && texture.color.a > 0)
				s += " alpha " + texture.color.a.ToString("0.##", CultureInfo.InvariantCulture) + (texture.texture.name != g.name ? " " + texture.texture.name : "")
					+ " size " + texture.pixelInset.width + "x" + texture.pixelInset.height;
			Image image = g.GetComponent<Image>();
			if (image && image.sprite)
				s += " sprite " + image.sprite.name;
			AudioSource audio = g.GetComponent<AudioSource>();
			if (audio && audio.isPlaying)
				s += " playing";
			Animation animation = g.GetComponent<Animation>();
			if (animation && animation.Playing != null)
				s += " clip " + animation.Playing;
			if (Movers.Contains(g.name))
				s += " at " + g.transform.position;
			if (s != "")
				Console.WriteLine("  " + g.name + ":" + s);
		}
	}
}
