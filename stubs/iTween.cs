// Stand-in for the iTween tweening plug-in: a small working replacement for the calls the
// game makes. A tween is a component on the object it moves or scales, advancing with scaled
// time; easing is linear. Keys are case-insensitive, and keys it does not use are ignored.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBounce }

	public enum LoopType { pingPong }

	bool scale, local, pingPong;
	Vector3 from, to;
	float time, elapsed;
	string onComplete;
	GameObject onCompleteTarget;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			if (args[i] is string key) hash[key.ToLowerInvariant()] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Begin(target, args, false, (Vector3)args["position"]); }

	public static void ScaleTo(GameObject target, Hashtable args) { Begin(target, args, true, (Vector3)args["scale"]); }

	// A new tween on an object replaces one still running on it.
	static void Begin(GameObject target, Hashtable args, bool scale, Vector3 to)
	{
		Destroy(target.GetComponent<iTween>());
		var tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.local = args["islocal"] is bool local && local;
		tween.from = tween.Value;
		tween.to = to;
		tween.time = Convert.ToSingle(args["time"] ?? 1f);
		tween.pingPong = args["looptype"] is LoopType;
		tween.onComplete = args["oncomplete"] as string;
		tween.onCompleteTarget = args["oncompletetarget"] as GameObject ?? target;
	}

	Vector3 Value
	{
		get { return scale ? transform.localScale : local ? transform.localPosition : transform.position; }
		set { if (scale) transform.localScale = value; else if (local) transform.localPosition = value; else transform.position = value; }
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float done = time > 0 ? Math.Min(elapsed / time, 1) : 1;
		Value = from + (to - from) * done;
		if (done < 1) return;
		if (pingPong)
		{
			elapsed = 0;
			(from, to) = (to, from);
			return;
		}
		Destroy(this);
		if (onComplete != null) onCompleteTarget.SendMessage(onComplete, null, SendMessageOptions.DontRequireReceiver);
	}

	public static void PutOnPath(GameObject target, Transform[] path, float percent) { target.transform.position = PointOnPath(path, percent); }

	// The point that far along the straight legs through the path's points, by length.
	public static Vector3 PointOnPath(Transform[] path, float percent)
	{
		float total = 0;
		for (int i = 1; i < path.Length; i++) total += Length(path[i].position - path[i - 1].position);
		float left = Math.Clamp(percent, 0, 1) * total;
		for (int i = 1; i < path.Length; i++)
		{
			var leg = path[i].position - path[i - 1].position;
			float length = Length(leg);
			if (left <= length && length > 0) return path[i - 1].position + leg * (left / length);
			left -= length;
		}
		return path[path.Length - 1].position;
	}

	static float Length(Vector3 v) { return MathF.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z); }

	// An editor gizmo: nothing is drawn outside the editor.
	public static void DrawPath(Transform[] path) { }
}
