// Stand-in for the iTween tween library: a tween is a component on the object it moves, driven by
// the engine's frame loop on Time.deltaTime. MoveTo ("position"), ScaleTo ("scale"), FadeTo
// ("alpha"), ShakePosition ("x", "y", "z"); keys "time", "delay", "easetype", "oncomplete" and
// "oncompletetarget" (called by name with SendMessage; the tweened object by default).
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInSine, easeInOutSine, easeInCubic, easeOutBack }

	string kind;
	Hashtable args;
	float delay, time, elapsed;
	bool begun;
	Vector3 from;
	float fromAlpha;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		// A trailing odd argument is silently dropped here, whereas iTween's Hash logs an error
		// and returns null for an odd count.
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }

	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", args); }

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>())
		{
			t.enabled = false;
			Destroy(t);
		}
	}

	public static int Count(GameObject target) { return target.GetComponents<iTween>().Count(t => t.enabled); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number(args, "delay");
		// A missing "time" gives 0 here, so the tween jumps to its end on its first update after
		// the delay; iTween's default time is one second.
		tween.time = Number(args, "time");
	}

	static float Number(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f; }

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun) Begin();
		float t = time > 0 ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		Apply(t);
		if (t < 1f) return;
		enabled = false;
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"]);
		}
	}

	// A tween that begins ends the running one of the same kind on the object.
	void Begin()
	{
		begun = true;
		foreach (iTween other in gameObject.GetComponents<iTween>())
			if (other != this && other.begun && other.kind == kind && other.enabled)
			{
				other.enabled = false;
				Destroy(other);
			}
		from = kind == "scale" ? transform.localScale : transform.position;
		fromAlpha = Alpha(gameObject);
	}

	void Apply(float t)
	{
		// Without "easetype" this stub eases linearly, while iTween's default ease is easeOutExpo.
		float e = Ease(args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear, t);
		if (kind == "move") transform.position = from + ((Vector3)args["position"] - from) * e;
		if (kind == "scale") transform.localScale = from + ((Vector3)args["scale"] - from) * e;
		if (kind == "fade") SetAlpha(gameObject, fromAlpha + (Number(args, "alpha") - fromAlpha) * e);
		if (kind == "shake")
		{
			float x = Number(args, "x"), y = Number(args, "y"), z = Number(args, "z");
			Vector3 offset = new Vector3(Random.Range(-x, x), Random.Range(-y, y), Random.Range(-z, z)) * (1f - t);
			transform.position = t < 1f ? from + offset : from;
		}
	}

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
			case EaseType.easeInOutSine: return (1f - Mathf.Cos(Mathf.PI * t)) / 2f;
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutBack:
				const float s = 1.70158f;
				float u = t - 1f;
				return u * u * ((s + 1f) * u + s) + 1f;
			default: return t;
		}
	}

	static float Alpha(GameObject g)
	{
		if (g.GetComponent<GUITexture>() != null) return g.GetComponent<GUITexture>().color.a;
		if (g.GetComponent<GUIText>() != null) return g.GetComponent<GUIText>().material.color.a;
		if (g.GetComponent<Renderer>() != null) return g.GetComponent<Renderer>().material.color.a;
		return 1f;
	}

	// Fades the object and its children: a GUI texture's colour, else a text's or renderer's material.
	static void SetAlpha(GameObject g, float a)
	{
		if (g.GetComponent<GUITexture>() != null) g.GetComponent<GUITexture>().color.a = a;
		else if (g.GetComponent<GUIText>() != null) g.GetComponent<GUIText>().material.color.a = a;
		else if (g.GetComponent<Renderer>() != null) g.GetComponent<Renderer>().material.color.a = a;
		foreach (Transform child in g.transform) SetAlpha(child.gameObject, a);
	}
}
