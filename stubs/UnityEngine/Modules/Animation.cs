// Stand-in for UnityEngine.Animation / AnimationState / AnimationClip / WrapMode / PlayMode / QueueMode: clips play by name and time advances, nothing is drawn (Unity engine is not available here).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		internal bool queuedClone;
		public string name;
		public AnimationClip clip;
		public float time, speed = 1f, weight;
		public bool enabled;
		public int layer;
		public WrapMode wrapMode;
		public float length => clip != null ? clip.length : 0f;
		public float normalizedTime { get => length > 0 ? time / length : 0f; set => time = value * length; }
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		readonly List<AnimationState> queue = new List<AnimationState>();
		bool started;
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;

		public AnimationState this[string name] => states.Find(s => s.name == name && !s.queuedClone);
		public bool isPlaying => states.Exists(s => s.enabled);
		public IEnumerator GetEnumerator() => states.ToArray().GetEnumerator();
		public int GetClipCount() => states.FindAll(s => !s.queuedClone).Count;
		public AnimationClip GetClip(string name) => this[name]?.clip;

		public void AddClip(AnimationClip c, string name)
		{
			var s = this[name];
			if (s != null) s.clip = c;
			else states.Add(new AnimationState { name = name, clip = c, wrapMode = c != null ? c.wrapMode : WrapMode.Default });
		}
		public void RemoveClip(AnimationClip c) { states.RemoveAll(s => s.clip == c); queue.RemoveAll(s => s.clip == c); }
		public void RemoveClip(string name) { states.RemoveAll(s => s.name == name); queue.RemoveAll(s => s.name == name); }

		public bool Play() => Play(PlayMode.StopSameLayer);
		public bool Play(PlayMode mode) => clip != null && Play(Ensure(clip).name, mode);
		public bool Play(string name, PlayMode mode = PlayMode.StopSameLayer) => Run(this[name], mode);
		// cross-fading is immediate here: there are no poses to blend
		public void CrossFade(string name, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) => Run(this[name], mode);
		public AnimationState CrossFadeQueued(string name, float fadeLength = 0.3f, QueueMode queueMode = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer)
		{
			var src = this[name]; if (src == null) return null;
			var q = new AnimationState { name = name, clip = src.clip, speed = src.speed, layer = src.layer, wrapMode = src.wrapMode, queuedClone = true };
			states.Add(q);
			if (queueMode == QueueMode.PlayNow || !states.Exists(s => s.enabled && s.layer == q.layer)) Run(q, mode); else queue.Add(q);
			return q;
		}

		public void Stop() { foreach (var s in states) { s.enabled = false; s.time = 0; } states.RemoveAll(s => s.queuedClone); queue.Clear(); }
		public void Stop(string name) { foreach (var s in states) if (s.name == name) { s.enabled = false; s.time = 0; } }
		public bool IsPlaying(string name) => states.Exists(s => s.enabled && s.name == name);

		AnimationState Ensure(AnimationClip c) { if (!states.Exists(s => s.clip == c)) AddClip(c, c.name); return states.Find(s => s.clip == c); }

		bool Run(AnimationState st, PlayMode mode)
		{
			if (st == null) return false;
			foreach (var s in states)
				if (s != st && s.enabled && (mode == PlayMode.StopAll || s.layer == st.layer)) { s.enabled = false; s.time = 0; }
			states.RemoveAll(s => s.queuedClone && !s.enabled && s != st && !queue.Contains(s));
			if (!st.enabled) st.time = 0;
			st.enabled = true; st.weight = 1;
			return true;
		}

		WrapMode ModeOf(AnimationState s) =>
			s.wrapMode != WrapMode.Default ? s.wrapMode : s.clip != null && s.clip.wrapMode != WrapMode.Default ? s.clip.wrapMode : wrapMode;

		void Tick(float dt)
		{
			if (!started) { started = true; if (playAutomatically && clip != null && !isPlaying) Play(); }
			foreach (var s in states.ToArray())
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				WrapMode m = ModeOf(s);
				if (m == WrapMode.ClampForever) { if (s.time > s.length) s.time = s.length; }
				else if (m != WrapMode.Loop && m != WrapMode.PingPong && (s.speed >= 0 ? s.time >= s.length : s.time <= 0))
				{
					s.enabled = false; s.time = 0;
					if (s.queuedClone) states.Remove(s);
				}
			}
			while (queue.Count > 0 && !states.Exists(s => s.enabled && s.layer == queue[0].layer))
			{
				var q = queue[0]; queue.RemoveAt(0); Run(q, PlayMode.StopSameLayer);
			}
		}

		internal static void Engine_Tick(float dt)
		{
			foreach (var o in FindObjectsOfType(typeof(Animation)))
				if (o is Animation a && a.enabled && a.gameObject.activeInHierarchy) a.Tick(dt);
		}
	}
}
