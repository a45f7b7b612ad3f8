// Stand-in for Unity's player loop (stepped by the host and the tests; the game does not call it) and UnityEngine.Time (Unity engine is not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		// The loop's unscaled clock (not the wall clock), so stepped runs are repeatable.
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
	}

	public static class Engine
	{
		internal static bool s_loadingAsset;
		static bool s_loading;
		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> s_pending = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<Invocation> s_invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
		class Invocation { public MonoBehaviour mb; public string name; public float due, rate; public bool dead; }
		const float Eps = 1e-4f;

		// While true, Awake/OnEnable of scripts that become active wait (the host fills a scene's fields
		// first, as Unity loads them); setting it false, or the next Step, runs them.
		public static bool Loading { get => s_loading; set { s_loading = value; if (!value) FlushPending(); } }
		// Set by Application.Quit; the host stops when it sees it.
		public static bool QuitRequested { get; internal set; }

		// One frame in Unity's order.
		public static void Step(float deltaTime)
		{
			Time.frameCount++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			Time.smoothDeltaTime = Time.frameCount == 1 ? Time.deltaTime : Time.smoothDeltaTime + (Time.deltaTime - Time.smoothDeltaTime) * 0.2f;
			Input.Engine_BeginFrame();
			Loading = false;
			Destroys(); // what was destroyed between frames (input, host commands) is gone before this frame's scripts run, as Unity's end of that frame
			for (bool any = true; any;)
			{
				any = false;
				foreach (var mb in s_behaviours.ToArray())
					if (!mb.m_started && mb.m_awoken && !mb.m_destroyed && mb.isActiveAndEnabled) { mb.m_started = any = true; Message(mb, "Start"); }
			}
			Each("FixedUpdate");
			Physics.Engine_Simulate();
			Each("Update");
			ResumeCoroutines();
			RunInvokes();
			Animation.Engine_Tick(Time.deltaTime);
			Each("LateUpdate");
			Each("OnGUI");
			Destroys();
		}

		static void Destroys()
		{
			var due = s_destroys.FindAll(d => Time.time + Eps >= d.Value);
			s_destroys.RemoveAll(d => Time.time + Eps >= d.Value);
			foreach (var d in due) DestroyNow(d.Key);
		}

		// Destroys every scene object and clears time, coroutines, invokes and cached settings (for tests).
		public static void Reset()
		{
			s_loading = false;
			foreach (var go in s_objects.ToArray()) if (go.transform.m_parent == null) DestroyNow(go);
			s_objects.Clear(); s_behaviours.Clear(); s_pending.Clear(); s_coroutines.Clear(); s_invokes.Clear(); s_destroys.Clear();
			Time.time = Time.deltaTime = Time.smoothDeltaTime = Time.realtimeSinceStartup = 0;
			Time.frameCount = 0; Time.timeScale = 1;
			QuitRequested = false;
			GUI.Engine_Typed = GUI.Engine_Pressed = null;
			PlayerPrefs.Engine_Reset();
			Application.Engine_Reset();
			Resources.UnloadUnusedAssets();
		}

		// Active scene objects (for Find, FindObjectsOfType and physics).
		internal static List<GameObject> SceneObjects() => s_objects.FindAll(g => g.activeInHierarchy);

		// ---- objects and scripts ----
		internal static void AddToScene(GameObject root)
		{
			var nodes = new List<GameObject>();
			Walk(root, nodes);
			foreach (var n in nodes)
			{
				n.m_asset = false;
				s_objects.Add(n);
				foreach (var c in n.m_comps) if (c is MonoBehaviour mb) s_behaviours.Add(mb);
			}
			if (root.activeInHierarchy) ActivationChanged(root, true);
		}
		static void Walk(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (var ch in go.transform.m_children) Walk(ch.gameObject, into);
		}

		internal static void Register(MonoBehaviour mb, bool active)
		{
			s_behaviours.Add(mb);
			if (active) Activate(mb);
		}

		static void Activate(MonoBehaviour mb)
		{
			if (s_loading) { s_pending.Add(mb); return; }
			if (!mb.m_awoken) { mb.m_awoken = true; Message(mb, "Awake"); }
			if (mb.m_enabled && !mb.m_enableCalled && !mb.m_destroyed && mb.gameObject.activeInHierarchy) { mb.m_enableCalled = true; Message(mb, "OnEnable"); }
		}
		static void Deactivate(MonoBehaviour mb)
		{
			if (mb.m_enableCalled) { mb.m_enableCalled = false; Message(mb, "OnDisable"); }
		}
		static void FlushPending()
		{
			var l = s_pending.ToArray();
			s_pending.Clear();
			foreach (var mb in l) if (!mb.m_destroyed && mb.gameObject.activeInHierarchy) Activate(mb);
		}

		// Awake/OnEnable (or OnDisable, and coroutines stop) down the part of the tree whose state changed.
		internal static void ActivationChanged(GameObject go, bool on)
		{
			if (go.m_asset || go.activeInHierarchy != on) return;
			foreach (var c in go.m_comps.ToArray())
				if (c is MonoBehaviour mb && !mb.m_destroyed)
				{
					if (on) Activate(mb);
					else { Deactivate(mb); StopCoroutines(mb, x => true); }
				}
			foreach (var ch in go.transform.m_children.ToArray())
				if (ch.gameObject.m_activeSelf) ActivationChanged(ch.gameObject, on);
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (mb.m_go == null || mb.m_go.m_asset || !mb.m_go.activeInHierarchy || !mb.m_awoken) return;
			if (mb.m_enabled) Activate(mb); else Deactivate(mb);
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (Object.Dead(obj)) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			s_destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		// OnDisable then OnDestroy for the scripts, then the object (and its children) equals null.
		internal static void DestroyNow(Object obj)
		{
			if (Object.Dead(obj)) return;
			if (obj is Transform) { ScheduleDestroy(obj, 0); return; }
			if (obj is GameObject go)
			{
				var nodes = new List<GameObject>();
				Walk(go, nodes);
				var mbs = new List<MonoBehaviour>();
				foreach (var n in nodes) foreach (var c in n.m_comps) if (c is MonoBehaviour mb) mbs.Add(mb);
				foreach (var mb in mbs) Deactivate(mb);
				foreach (var mb in mbs) if (mb.m_awoken) Message(mb, "OnDestroy");
				go.transform.m_parent?.m_children.Remove(go.transform);
				go.transform.m_parent = null;
				foreach (var n in nodes) { n.m_destroyed = true; foreach (var c in n.m_comps) c.m_destroyed = true; }
				s_objects.RemoveAll(n => n.m_destroyed);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb) { Deactivate(mb); if (mb.m_awoken) Message(mb, "OnDestroy"); }
				c.m_go?.m_comps.Remove(c);
			}
			obj.m_destroyed = true;
			s_behaviours.RemoveAll(b => b.m_destroyed);
		}

		// ---- calling scripts by method name (private methods too, most derived first) ----
		internal static MethodInfo FindMethod(Type type, string name, bool withArg)
		{
			if (!s_methods.TryGetValue((type, name), out var m))
			{
				foreach (var mi in Declared(type, name))
				{
					if (m != null && mi.DeclaringType != m.DeclaringType) break;
					if (m == null || mi.GetParameters().Length == 0) m = mi;
				}
				s_methods[(type, name)] = m;
			}
			return m != null && (withArg || m.GetParameters().Length == 0) ? m : null;
		}

		// Of a message's overloads, the one that takes the value, as Unity picks (e.g. onPaySuccess(string) beside onPaySuccess(Vo)).
		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			var m = FindMethod(type, name, true);
			if (m == null || value == null || m.GetParameters().Length == 0 || m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) return m;
			foreach (var mi in Declared(type, name))
				if (mi.GetParameters().Length == 1 && mi.GetParameters()[0].ParameterType.IsInstanceOfType(value)) return mi;
			return m;
		}
		// The script's methods of that name taking at most one argument, most derived type first.
		static IEnumerable<MethodInfo> Declared(Type type, string name)
		{
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && !mi.IsGenericMethodDefinition && mi.GetParameters().Length <= 1) yield return mi;
		}

		// Exceptions from scripts are logged and the loop goes on, as in Unity.
		internal static object Call(MonoBehaviour mb, MethodInfo m, object value)
		{
			try
			{
				var ps = m.GetParameters();
				if (ps.Length == 0) return m.Invoke(mb, null);
				Type pt = ps[0].ParameterType;
				return m.Invoke(mb, new[] { value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) });
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}
		// A message that returns IEnumerator runs as a coroutine (e.g. IEnumerator Start).
		internal static void Message(MonoBehaviour mb, MethodInfo m, object value)
		{
			if (Call(mb, m, value) is IEnumerator e) StartCoroutine(mb, e, m.Name);
		}
		static void Message(MonoBehaviour mb, string name)
		{
			var m = FindMethod(mb.GetType(), name, false);
			if (m != null) Message(mb, m, null);
		}
		static void Each(string name)
		{
			foreach (var mb in s_behaviours.ToArray())
				if (mb.m_started && !mb.m_destroyed && mb.isActiveAndEnabled) Message(mb, name);
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string method)
		{
			if (routine == null) { Debug.LogError("StartCoroutine: the routine is null"); return null; }
			if (mb.m_go == null || !mb.m_go.activeInHierarchy) { Debug.LogWarning("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!"); return null; }
			var c = new Coroutine { m_owner = mb, m_root = routine, m_method = method };
			c.m_stack.Push(routine);
			s_coroutines.Add(c);
			Advance(c);
			return c;
		}

		// Runs the coroutine up to its next wait; a yielded IEnumerator runs nested in place.
		static void Advance(Coroutine c)
		{
			c.m_ready = null; c.m_www = null; c.m_waitFor = null;
			while (!c.m_done)
			{
				if (Object.Dead(c.m_owner)) { c.m_done = true; break; }
				IEnumerator top = c.m_stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); c.m_done = true; break; }
				if (c.m_done) break;
				if (!more) { c.m_stack.Pop(); c.m_done = c.m_stack.Count == 0; continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { c.m_stack.Push(nested); continue; }
				int frame = Time.frameCount;
				if (y is WaitForSeconds ws) { float until = Time.time + ws.m_Seconds; c.m_ready = () => Time.time + Eps >= until; }
				else if (y is Coroutine other) { c.m_waitFor = other; c.m_ready = () => other.m_done; }
				else if (y is WWW www) { c.m_www = www; c.m_ready = () => www.isDone; }
				else c.m_ready = () => Time.frameCount > frame;
				break;
			}
			if (c.m_done) // a coroutine waiting on this one goes on in the same frame
				foreach (var w in s_coroutines.ToArray()) if (w.m_waitFor == c && !w.m_done) Advance(w);
		}

		static void ResumeCoroutines()
		{
			var list = s_coroutines.ToArray();
			foreach (var c in list) if (!c.m_done && c.m_www != null) c.m_www.Engine_Wait(); // HTTP answers arrive within the frame
			foreach (var c in list)
				if (!c.m_done && (c.m_ready == null || c.m_ready())) Advance(c);
			s_coroutines.RemoveAll(c => c.m_done);
		}

		internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
		{
			foreach (var c in s_coroutines) if (c.m_owner == (object)mb && which(c)) c.m_done = true;
		}

		// ---- Invoke / InvokeRepeating ----
		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate) =>
			s_invokes.Add(new Invocation { mb = mb, name = name, due = Time.time + time, rate = rate });
		internal static void CancelInvoke(MonoBehaviour mb, string name)
		{
			foreach (var i in s_invokes) if (i.mb == (object)mb && (name == null || i.name == name)) i.dead = true;
			s_invokes.RemoveAll(i => i.dead);
		}

		static void RunInvokes()
		{
			foreach (var i in s_invokes.ToArray())
				while (!i.dead && Time.time + Eps >= i.due)
				{
					var m = Object.Dead(i.mb) ? null : FindMethod(i.mb.GetType(), i.name, false);
					if (m == null && !Object.Dead(i.mb)) Debug.LogError("Trying to Invoke method: " + i.mb.GetType().Name + "." + i.name + " couldn't be called.");
					if (m == null || i.rate < 0) i.dead = true;
					else i.due = i.rate > 0 ? i.due + i.rate : Time.time + 2 * Eps;
					if (m != null) Message(i.mb, m, null);
				}
			s_invokes.RemoveAll(i => i.dead);
		}
	}
}
