// Stand-in for iTween (tween plug-in): a small working replacement with the members the scripts
// call, driven by the stand-in's frame loop. Linear easing only; see shared/DESIGN.md.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : Component
{
	public enum EaseType { linear }
	public enum LoopType { pingPong }

	string kind;
	bool local, pingPong;
	readonly bool[] axes = new bool[3];
	Vector3 from, to;
	double duration, elapsed;
	string onComplete;
	GameObject onCompleteTarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		// An odd count drops the last argument here, where iTween logs an error and returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	/// <summary>Shakes the rotation by the amount given for the time given, then settles back.</summary>
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, "shake", args); }

	/// <summary>Ends the object's tweens where they stand, with no callback.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween>().ToList()) Destroy(tween);
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList()) Destroy(old);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.local = kind != "move" || Equals(args["islocal"], true);
		tween.pingPong = Equals(args["looptype"], LoopType.pingPong);
		tween.from = tween.Read();
		tween.to = kind == "shake" ? new Vector3() : tween.from;
		string[] names = { "x", "y", "z" };
		for (int i = 0; i < 3; i++)
		{
			if (!args.ContainsKey(names[i])) continue;
			tween.axes[i] = true;
			float value = Convert.ToSingle(args[names[i]]);
			if (i == 0) tween.to.x = value;
			if (i == 1) tween.to.y = value;
			if (i == 2) tween.to.z = value;
		}
		Vector3 d = tween.to - tween.from;
		tween.duration = args.ContainsKey("time") ? Convert.ToDouble(args["time"])
			: Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z) / Convert.ToDouble(args["speed"]);
		tween.onComplete = args["onComplete"] as string;
		tween.onCompleteTarget = args["onCompleteTarget"] as GameObject ?? target;
	}

	Vector3 Read()
	{
		if (kind == "move") return local ? transform.localPosition : transform.position;
		return kind == "scale" ? transform.localScale : transform.localEulerAngles;
	}

	void Write(Vector3 value)
	{
		Vector3 v = Read();
		if (axes[0] || kind == "shake") v.x = value.x;
		if (axes[1] || kind == "shake") v.y = value.y;
		if (axes[2] || kind == "shake") v.z = value.z;
		if (kind == "move" && local) transform.localPosition = v;
		else if (kind == "move") transform.position = v;
		else if (kind == "scale") transform.localScale = v;
		else transform.localEulerAngles = v;
	}

	static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t); }

	/// <summary>One frame of the tween; a one-way tween that ends sends onComplete.</summary>
	internal void Advance(float dt)
	{
		elapsed += dt;
		double t = duration <= 0 ? 1 : elapsed / duration + 1e-6;
		if (kind == "shake")
		{
			// Alternates the sign each frame, where iTween shakes by random offsets within the
			// amount.
			float side = (int)Math.Round(elapsed / dt) % 2 == 0 ? 1 : -1;
			float left = pingPong ? 1 : (float)Math.Max(0, 1 - t);
			Write(from + Lerp(new Vector3(), to, side * left));
			if (t >= 1 && !pingPong) { Write(from); Destroy(this); }
			return;
		}
		if (pingPong)
		{
			double phase = t % 2;
			Write(Lerp(from, to, (float)(phase <= 1 ? phase : 2 - phase)));
			return;
		}
		Write(Lerp(from, to, (float)Math.Min(t, 1)));
		if (t < 1) return;
		Destroy(this);
		if (onComplete != null) onCompleteTarget.SendMessage(onComplete);
	}
}
