// Small working replacement for iTween (not its code), written from what the game's scripts call:
// each tween is a component on its target, so it lives and dies with that object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only three ease types exist in this stub, while iTween's own EaseType has many more, such as
	/// easeInQuad and easeOutBounce.
	/// </summary>
	public enum EaseType { linear, spring, easeOutElastic }

	/// <summary>
	/// Only pingPong exists in this stub, while iTween's own LoopType also has none and loop.
	/// </summary>
	public enum LoopType { pingPong }

	string kind;
	Hashtable args;
	bool paused, stopped, running, pingPong;
	float delay, time, elapsed;
	EaseType ease;
	Vector3 from, to;

	/// <summary>Pairs of key and value; keys match whatever their case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[((string)args[i]).ToLowerInvariant()] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

	public static void Pause(GameObject target) { foreach (var t in target.GetComponents<iTween>()) t.paused = true; }
	public static void Resume(GameObject target) { foreach (var t in target.GetComponents<iTween>()) t.paused = false; }
	public static void Stop(GameObject target) { foreach (var t in target.GetComponents<iTween>()) t.End(); }

	/// <summary>A new tween of a kind replaces the one of that kind running on the target.</summary>
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (var t in target.GetComponents<iTween>()) if (t.kind == kind) t.End();
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number("delay", args, 0);
		tween.ease = args["easetype"] is EaseType e ? e : EaseType.linear;
		tween.pingPong = args["looptype"] is LoopType;
	}

	static float Number(string key, Hashtable args, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	void End()
	{
		stopped = true;
		Destroy(this);
	}

	Vector3 Value
	{
		get => kind == "scale" ? transform.localScale : kind == "rotate" ? transform.localEulerAngles : args["islocal"] is true ? transform.localPosition : transform.position;
		set
		{
			if (kind == "scale") transform.localScale = value;
			else if (kind == "rotate") transform.localEulerAngles = value;
			else if (args["islocal"] is true) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		if (paused || stopped) return;
		if (!running)
		{
			if ((delay -= Time.deltaTime) > 1e-6f) return;
			running = true;
			from = Value;
			to = new Vector3(Number("x", args, from.x), Number("y", args, from.y), Number("z", args, from.z));
			var d = to - from;
			time = args.ContainsKey("time") ? Number("time", args, 1) : args.ContainsKey("speed") ? (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z) / Number("speed", args, 1) : 1;
		}
		elapsed += Time.deltaTime;
		if (time <= 0 || !pingPong && elapsed >= time)
		{
			Value = to;
			End();
			return;
		}
		int leg = (int)(elapsed / time);
		float k = elapsed / time - leg;
		Value = from + (to - from) * Eased(leg % 2 == 0 ? k : 1 - k);
	}

	float Eased(float k)
	{
		switch (ease)
		{
			case EaseType.spring: return 1 - (float)(Math.Cos(k * Math.PI * 2.5) * Math.Pow(1 - k, 2));
			case EaseType.easeOutElastic: return 1 - (float)(Math.Cos(k * Math.PI * 6.5) * Math.Pow(1 - k, 3));
			default: return k;
		}
	}
}
