// Small working replacement for the iTween tweening library: MoveTo and FadeTo, written from
// the game's calls. Each call adds an iTween component to the target that waits its delay, then
// eases from the current value to the end value and removes itself. Time is scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutSine,
		easeInOutSine,
		easeInOutExpo
	}

	Hashtable args;
	bool fade, begun;
	float elapsed, delay, time;
	Vector3 from, to;
	float fromAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, false);
	}

	/// <summary>Fades the alpha of the object's GUITexture or GUIText colour.</summary>
	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, args, true);
	}

	static void Launch(GameObject target, Hashtable args, bool fade)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.fade = fade;
		tween.delay = Number(args, "delay", 0);
		// A missing time key makes the tween finish on its first frame after the delay, and a
		// missing easetype eases linearly, unlike iTween, whose defaults are one second and
		// easeOutExpo.
		tween.time = Number(args, "time", 0);
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	bool Local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!begun) {
			begun = true;
			from = Local ? transform.localPosition : transform.position;
			// A z key is ignored here and z stays where it was, unlike iTween's MoveTo, which also
			// moves z.
			to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), from.z);
			fromAlpha = Alpha;
		}
		float t = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1;
		float e = Ease(args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear, t);
		if (fade) {
			Alpha = fromAlpha + (Number(args, "alpha", fromAlpha) - fromAlpha) * e;
		} else if (Local) {
			transform.localPosition = from + (to - from) * e;
		} else {
			transform.position = from + (to - from) * e;
		}
		if (t >= 1)
			Destroy(this);
	}

	float Alpha {
		get {
			GUITexture texture = GetComponent<GUITexture>();
			GUIText text = GetComponent<GUIText>();
			return texture ? texture.color.a : text ? text.color.a : 0;
		}
		set {
			GUITexture texture = GetComponent<GUITexture>();
			GUIText text = GetComponent<GUIText>();
			if (texture)
				texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, value);
			if (text)
				text.color = new Color(text.color.r, text.color.g, text.color.b, value);
		}
	}

	static float Ease(EaseType type, float t)
	{
		switch (type) {
		case EaseType.easeOutSine:
			return (float)Math.Sin(t * Math.PI / 2);
		case EaseType.easeInOutSine:
			return (float)(1 - Math.Cos(t * Math.PI)) / 2;
		case EaseType.easeInOutExpo:
			if (t <= 0 || t >= 1)
				return t;
			return (float)(t < 0.5 ? Math.Pow(2, 20 * t - 10) / 2 : (2 - Math.Pow(2, -20 * t + 10)) / 2);
		default:
			return t;
		}
	}
}
