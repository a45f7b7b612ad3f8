// Stand-in for the iTween tweening plug-in: ScaleTo, ShakePosition, Stop, Hash and DrawPath, tweening over frames as a component on the target.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutExpo, linear }
	public enum LoopType { none, loop, pingPong }

	static readonly List<iTween> tweens = new List<iTween>();
	string type;
	Hashtable args;
	float time, elapsed;
	EaseType ease;
	LoopType loop;
	bool started, reverse, stopped;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		if (args.Length % 2 != 0) { Debug.LogError("Tween Error: Hash requires an even number of arguments!"); return null; }
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i < args.Length; i += 2) table.Add(args[i], args[i + 1]);
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { Launch(target, "shake", Hash("amount", amount, "time", time)); }

	public static void Stop(GameObject target)
	{
		foreach (iTween t in tweens.ToArray()) if (t.gameObject == target) t.Dispose();
	}

	public static void DrawPath(Transform[] path, Color color)
	{
		if (path.Length < 2) return;
		Vector3[] pts = new Vector3[path.Length + 2];
		for (int i = 0; i < path.Length; i++) pts[i + 1] = path[i].position;
		pts[0] = pts[1] + (pts[1] - pts[2]);
		pts[pts.Length - 1] = pts[pts.Length - 2] + (pts[pts.Length - 2] - pts[pts.Length - 3]);
		if (pts[1] == pts[pts.Length - 2]) { pts[0] = pts[pts.Length - 3]; pts[pts.Length - 1] = pts[2]; }
		Gizmos.color = color;
		Vector3 prev = Interp(pts, 0);
		int steps = path.Length * 20;
		for (int i = 1; i <= steps; i++) { Vector3 cur = Interp(pts, (float)i / steps); Gizmos.DrawLine(cur, prev); prev = cur; }
	}

	static Vector3 Interp(Vector3[] pts, float t)
	{
		int sections = pts.Length - 3;
		int cur = Math.Min((int)Math.Floor(t * sections), sections - 1);
		float u = t * sections - cur;
		Vector3 a = pts[cur], b = pts[cur + 1], c = pts[cur + 2], d = pts[cur + 3];
		return .5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
	}

	static void Launch(GameObject target, string type, Hashtable args)
	{
		if (target == null || args == null) return;
		foreach (iTween t in tweens.ToArray()) if (t.gameObject == target && t.type == type) t.Dispose();
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		// Only time, easetype and looptype are read from the hash here, and only linear and
		// easeOutExpo exist; iTween itself also acts on keys such as delay and oncomplete, which
		// this stub ignores.
		tween.time = tween.args.Contains("time") ? Convert.ToSingle(tween.args["time"]) : 1f;
		tween.ease = tween.args.Contains("easetype") ? (EaseType)tween.args["easetype"] : EaseType.easeOutExpo;
		tween.loop = tween.args.Contains("looptype") ? (LoopType)tween.args["looptype"] : LoopType.none;
		tweens.Add(tween);
	}

	void Update()
	{
		if (stopped) return;
		if (!started)
		{
			started = true;
			if (type == "scale") { from = transform.localScale; to = (Vector3)args["scale"]; }
			else { from = transform.position; to = (Vector3)args["amount"]; }
		}
		elapsed += Time.deltaTime;
		float p = time > 0 ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(reverse ? 1f - p : p);
		if (p < 1f) return;
		if (type == "shake") transform.position = from;
		if (loop == LoopType.none) Dispose();
		else { elapsed = 0; if (loop == LoopType.pingPong) reverse = !reverse; }
	}

	void Apply(float p)
	{
		if (type == "scale") { float e = ease == EaseType.linear ? p : (p >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * p)); transform.localScale = from + (to - from) * e; return; }
		float k = 1f - p;
		transform.position = from + new Vector3(UnityEngine.Random.Range(-to.x * k, to.x * k), UnityEngine.Random.Range(-to.y * k, to.y * k), UnityEngine.Random.Range(-to.z * k, to.z * k));
	}

	void Dispose()
	{
		stopped = true;
		tweens.Remove(this);
		Destroy(this);
	}
}
