// Stand-in for iTween, the tween library: each tween is a component on its object that moves its
// values from where they are to the given ones over "time" after "delay" in Engine's frame loop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string type;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 start;
	Color startColor;
	Vector3 target;
	Color targetColor;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, "fadefrom", args); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, "color", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shakeposition", args); }
	public static void ShakeScale(GameObject target, Hashtable args) { Launch(target, "shakescale", args); }

	public static void Stop()
	{
		foreach (GameObject go in Engine.objects) Stop(go);
	}

	public static void Stop(GameObject target)
	{
		foreach (Component c in target.components.ToArray())
			if (c is iTween) target.components.Remove(c);
	}

	// Nothing here pauses a tween, so there is none to resume.
	public static void Resume() { }

	static void Launch(GameObject target, string type, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = args;
	}

	float Arg(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Current()
	{
		return type == "move" || type == "shakeposition" ? transform.position : transform.localScale;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Arg("delay", 0);
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			start = Current();
			target = new Vector3(Arg("x", start.x), Arg("y", start.y), Arg("z", start.z));
			SpriteRenderer renderer = GetComponent<SpriteRenderer>();
			startColor = renderer != null ? renderer.color : Color.white;
			targetColor = args.ContainsKey("color") ? (Color)args["color"] : startColor;
			targetColor.a = Arg("alpha", targetColor.a);
			if (type == "fadefrom") { Color c = startColor; startColor = targetColor; targetColor = c; }
		}
		float time = Arg("time", 1);
		float p = time > 0 ? Mathf.Min((elapsed - delay) / time, 1) : 1;
		Apply(Ease(p), p);
		if (p < 1) return;
		// Only "loop" repeats in this stub. iTween also plays "pingPong", which this stub ends
		// after one pass. This stub also never calls an "oncomplete" method, which iTween does.
		if ((string)args["loopType"] == "loop") elapsed = delay;
		else gameObject.components.Remove(this);
	}

	float Ease(float p)
	{
		switch ((string)args["easeType"])
		{
			case "linear": return p;
			case "spring": return 1 - (float)Math.Cos(p * Math.PI * 4) * (1 - p) * (1 - p);
			default: return p >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * p);
		}
	}

	void Apply(float e, float p)
	{
		switch (type)
		{
			case "move":
				transform.position = start + (target - start) * e;
				break;
			case "scale":
				transform.localScale = start + (target - start) * e;
				break;
			case "shakeposition":
			case "shakescale":
				Vector3 amount = new Vector3(Arg("x", 0), Arg("y", 0), 0) * (1 - p);
				Vector3 shaken = start + new Vector3(amount.x * UnityEngine.Random.Range(-1f, 1f), amount.y * UnityEngine.Random.Range(-1f, 1f), 0);
				if (type == "shakeposition") transform.position = shaken;
				else transform.localScale = shaken;
				break;
			default:
				Color c = new Color(startColor.r + (targetColor.r - startColor.r) * e, startColor.g + (targetColor.g - startColor.g) * e,
					startColor.b + (targetColor.b - startColor.b) * e, startColor.a + (targetColor.a - startColor.a) * e);
				Paint(gameObject, c);
				break;
		}
	}

	// A fade or colour acts on the SpriteRenderers of the object and its children.
	static void Paint(GameObject go, Color c)
	{
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		if (renderer != null) renderer.color = c;
		foreach (Transform child in go.transform.children) Paint(child.gameObject, c);
	}
}
