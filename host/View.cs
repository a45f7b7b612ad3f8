// The screen as text (`show`) and object paths for `click`/`type`: "UI Root/Camera/CBeforeStartWindow/BTN_1"; "name#k" picks the k-th of same-named siblings.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class View
{
	// An active object by its path from a scene root (or from any object, if the first name is no root).
	public static GameObject Resolve(string path)
	{
		string[] seg = path.Trim('/').Split('/');
		GameObject go = GameObject.Find("/" + Name(seg[0], out _)) ?? GameObject.Find(Name(seg[0], out _));
		for (int i = 1; i < seg.Length && go != null; i++)
		{
			string n = Name(seg[i], out int k);
			Transform hit = null;
			foreach (Transform c in go.transform) if (c.name == n && k-- == 0) { hit = c; break; }
			go = hit != null ? hit.gameObject : null;
		}
		return go != null && go.activeInHierarchy ? go : null;
	}

	static string Name(string seg, out int k)
	{
		int h = seg.LastIndexOf('#');
		k = 0;
		return h > 0 && int.TryParse(seg.Substring(h + 1), out k) ? seg.Substring(0, h) : seg;
	}

	public static string PathOf(Transform t)
	{
		var parts = new List<string>();
		for (; t != null; t = t.parent)
		{
			string n = t.name;
			if (t.parent != null)
			{
				int k = 0, same = 0;
				foreach (Transform c in t.parent) if (c.name == n) { if (c == t) k = same; same++; }
				if (same > 1) n += "#" + k;
			}
			parts.Insert(0, n);
		}
		return string.Join("/", parts);
	}

	// Active windows (CWindow, and the loading screen) with their labels and the paths to click.
	public static void Show()
	{
		Console.WriteLine("--- t=" + Time.time.ToString("0.0") + "s");
		var shown = new List<GameObject>();
		foreach (string type in new[] { "CLoadingWindow", "CWindow" })
			foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(Scene.GameType(type)))
			{
				var mb = (MonoBehaviour)o;
				if (shown.Contains(mb.gameObject)) continue;
				shown.Add(mb.gameObject);
				var id = mb.GetType().GetField("m_WindowID")?.GetValue(mb);
				Console.WriteLine("[" + mb.name + "]" + (id != null ? " " + id : ""));
				Walk(mb.transform, mb.transform, true);
			}
		CPlayer runner = CPlayer.Instance; // on the road, out of the windows: the runner's state, lane (track 0 is the left one) and place
		if (runner != null && runner.stateEnum != CPlayerState.ENUMPLAYERSTATE.IDLE)
			Console.WriteLine("[runner] " + runner.stateEnum + " track " + runner.trackIndex + " x=" + runner.transform.position.x.ToString("0.0") + " y=" + runner.transform.position.y.ToString("0.0") + " z=" + runner.transform.position.z.ToString("0"));
	}

	static bool Clickable(GameObject go) =>
		go.GetComponent<UIEventListener>() != null || go.GetComponent("CUIButton") != null || go.GetComponent<UIButton>() != null
		|| go.GetComponent<UIToggle>() != null || (go.GetComponent<Collider>()?.enabled ?? false);

	static void Walk(Transform t, Transform window, bool labels)
	{
		if (!t.gameObject.activeInHierarchy) return;
		if (t != window && t.GetComponent("CWindow") != null) return; // another window: listed on its own
		if (Clickable(t.gameObject))
		{
			var texts = t.GetComponentsInChildren<UILabel>().Where(l => l.text.Length > 0).Select(l => l.text.Replace("\n", " "));
			UIToggle tg = t.GetComponent<UIToggle>();
			Console.WriteLine("  click " + PathOf(t) + (tg != null ? (tg.value ? " [on]" : " [off]") : "") + (t.GetComponent<Collider>()?.enabled == false ? " [disabled]" : "") + "  " + string.Join(" | ", texts));
			labels = false;
		}
		UILabel label = t.GetComponent<UILabel>();
		if (labels && label != null && label.text.Length > 0) Console.WriteLine("  " + Rel(t, window) + ": " + label.text.Replace("\n", " "));
		UISlider slider = t.GetComponent<UISlider>();
		if (slider != null) Console.WriteLine("  " + Rel(t, window) + ": " + slider.value.ToString("0.00"));
		foreach (Transform c in t) Walk(c, window, labels);
	}

	static string Rel(Transform t, Transform window) => PathOf(t).Substring(PathOf(window).Length).TrimStart('/');
}
