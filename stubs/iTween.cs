// Replacement for the iTween tweening script, written from its callers in src/: each tween is a
// script on the tweened object, run by the frame loop. Keys are read without regard to case.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	/// <summary>
	/// The stub has only these seven eases; iTween's own EaseType has many more, easeOutExpo among
	/// them.
	/// </summary>
	public enum EaseType { linear, easeOutQuad, easeOutElastic, easeInElastic, easeOutSine, easeOutBounce, punch }

	enum Kind { Move, Scale, Rotate, Shake }

	Kind kind;
	Hashtable args;
	float elapsed, delay, duration;
	bool begun, done;
	Vector3 from, to;
	LoopType loopType;
	EaseType easeType;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }

	/// <summary>Shakes the rotation about where it started, by at most "amount", fading out.</summary>
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake); }

	/// <summary>Ends every tween on target where it stands, with no oncomplete.</summary>
	public static void Stop(GameObject target)
	{
		foreach (var tween in target.components.OfType<iTween>().ToList())
			tween.End();
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number("delay", 0f, args);
		tween.loopType = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		// With no easetype the tween runs linear in this stub, whereas iTween falls back to its
		// default ease, easeOutExpo.
		tween.easeType = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
	}

	static float Number(string key, float otherwise, Hashtable args)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Current
	{
		get
		{
			if (kind == Kind.Move) return transform.position;
			if (kind == Kind.Scale) return transform.localScale;
			return transform.eulerAngles;
		}
		set
		{
			if (kind == Kind.Move) transform.position = value;
			else if (kind == Kind.Scale) transform.localScale = value;
			else transform.eulerAngles = value;
		}
	}

	void Begin()
	{
		begun = true;
		from = Current;
		string whole = kind == Kind.Move ? "position" : kind == Kind.Scale ? "scale" : "amount";
		to = args.ContainsKey(whole) ? (Vector3)args[whole]
			: new Vector3(Number("x", from.x, args), Number("y", from.y, args), Number("z", from.z, args));
		duration = Number("time", 1f, args);
		if (args.ContainsKey("speed"))
		{
			var way = to - from;
			duration = (float)Math.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z) / Number("speed", 1f, args);
		}
	}

	void Update()
	{
		if (done || (elapsed += Time.deltaTime) < delay - 1e-6f)
			return;
		if (!begun)
			Begin();
		float t = duration <= 0f ? 1f : Math.Min(1f, (elapsed - delay) / duration);
		Apply(t);
		if (t < 1f - 1e-6f)
			return;
		if (loopType == LoopType.none)
		{
			End();
			var target = args["oncompletetarget"] as GameObject ?? gameObject;
			target.SendMessage(args["oncomplete"] as string);
			return;
		}
		elapsed = delay;
		if (loopType == LoopType.pingPong && kind != Kind.Shake)
		{
			var turn = from;
			from = to;
			to = turn;
		}
	}

	void Apply(float t)
	{
		var now = Current;
		if (kind == Kind.Shake)
		{
			float swing = t >= 1f ? 0f : (float)Math.Sin(elapsed * 40f) * (1f - t);
			Current = new Vector3(from.x + to.x * swing, from.y + to.y * swing, from.z + to.z * swing);
			return;
		}
		float e = t >= 1f ? 1f : Ease(easeType, t);
		// Only the axes that the tween names move, so tweens on other axes of one object stay apart.
		if (to.x != from.x) now.x = from.x + (to.x - from.x) * e;
		if (to.y != from.y) now.y = from.y + (to.y - from.y) * e;
		if (to.z != from.z) now.z = from.z + (to.z - from.z) * e;
		Current = now;
	}

	static float Ease(EaseType ease, float t)
	{
		const double third = 2 * Math.PI / 3;
		switch (ease)
		{
		case EaseType.easeOutQuad: return t * (2f - t);
		case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
		case EaseType.easeOutElastic: return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * third) + 1);
		case EaseType.easeInElastic: return (float)(-Math.Pow(2, 10 * t - 10) * Math.Sin((t * 10 - 10.75) * third));
		case EaseType.easeOutBounce: return Bounce(t);
		case EaseType.punch: return (float)(1 - (1 - t) * Math.Cos(t * 6 * Math.PI));
		default: return t;
		}
	}

	static float Bounce(float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1 / d) return n * t * t;
		if (t < 2 / d) return n * (t -= 1.5f / d) * t + 0.75f;
		if (t < 2.5f / d) return n * (t -= 2.25f / d) * t + 0.9375f;
		return n * (t -= 2.625f / d) * t + 0.984375f;
	}

	void End()
	{
		done = true;
		Destroy(this);
	}
}
