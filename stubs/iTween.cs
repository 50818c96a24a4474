// Stand-in for the iTween tweening plug-in, not the plug-in itself: the calls that GameLogicScript
// makes, written from those calls. Tweens run on the player loop in scaled time, as a component on
// the tweened object, so they pause with it.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear
	}

	public enum LoopType
	{
		none,
		pingPong
	}

	class Tween
	{
		public Vector3 from;
		public Vector3 to;
		public float time;
		public float elapsed;
		public bool pingPong;
		public bool punch;
		public string oncomplete;
		public GameObject oncompletetarget;
		public Action<Vector3> apply;
	}

	/// <summary>The running tween of each kind (move, scale, punch); a new one replaces it.</summary>
	readonly Dictionary<string, Tween> tweens = new Dictionary<string, Tween>();

	/// <summary>Pairs of key and value; keys are kept in lower case, and a key that is no string is ignored.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] is string key)
				hash[key.ToLowerInvariant()] = args[i + 1];
		}
		return hash;
	}

	/// <summary>To "position", world or local by "islocal", over "time" seconds or at "speed" units a second.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		bool local = args["islocal"] is bool l && l;
		Vector3 from = local ? t.localPosition : t.position;
		Vector3 to = args["position"] is Vector3 p ? p : from;
		Run(target, "move", args, from, to, v => { if (local) t.localPosition = v; else t.position = v; });
	}

	/// <summary>To the local scale "x", "y" and "z" (each kept where it is not given).</summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Vector3 from = t.localScale;
		Vector3 to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
		Run(target, "scale", args, from, to, v => t.localScale = v);
	}

	/// <summary>Moves by "x", "y" and "z" and back over "time".</summary>
	public static void PunchPosition(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Vector3 from = t.localPosition;
		Vector3 by = new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
		Run(target, "punch", args, from, from + by, v => t.localPosition = v).punch = true;
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		object value = args[key];
		return value is int || value is float || value is double ? Convert.ToSingle(value) : otherwise;
	}

	static Tween Run(GameObject target, string kind, Hashtable args, Vector3 from, Vector3 to, Action<Vector3> apply)
	{
		float time = Number(args, "time", 1);
		float speed = Number(args, "speed", 0);
		if (speed > 0)
			time = Vector3.Distance(from, to) / speed;
		iTween runner = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		Tween tween = new Tween
		{
			from = from,
			to = to,
			time = time,
			pingPong = args["looptype"] is LoopType loop && loop == LoopType.pingPong,
			oncomplete = args["oncomplete"] as string,
			oncompletetarget = args["oncompletetarget"] as GameObject,
			apply = apply
		};
		runner.tweens[kind] = tween;
		return tween;
	}

	void Update()
	{
		foreach (KeyValuePair<string, Tween> entry in new List<KeyValuePair<string, Tween>>(tweens))
		{
			Tween tween = entry.Value;
			tween.elapsed += Time.deltaTime;
			float progress = tween.time > 0 ? tween.elapsed / tween.time : 1;
			if (tween.pingPong)
			{
				int leg = (int)progress;
				progress -= leg;
				tween.apply(Vector3.Lerp(tween.from, tween.to, leg % 2 == 0 ? progress : 1 - progress));
				continue;
			}
			float shape = tween.punch ? (float)Math.Sin(Math.PI * Mathf.Clamp01(progress)) : progress;
			tween.apply(Vector3.Lerp(tween.from, tween.to, shape));
			if (progress >= 1)
			{
				tweens.Remove(entry.Key);
				if (tween.oncomplete != null)
					(tween.oncompletetarget ?? gameObject).SendMessage(tween.oncomplete);
			}
		}
	}
}
