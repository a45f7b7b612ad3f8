// Stand-in for UnityEngine.Animation / AnimationState / AnimationClip / PlayMode: clips play by name and time advances, nothing is drawn (Unity engine is not available here).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		public float length { get; set; }
	}

	public class AnimationState
	{
		internal bool queuedClone;
		public string name;
		public AnimationClip clip;
		public float time, speed = 1f;
		public bool enabled;
		public float length => clip != null ? clip.length : 0f;
	}

	// A clip plays once to its end (no clip here carries a wrap mode); all clips share one layer (the game sets none), so either play mode stops the others.
	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		readonly List<AnimationState> queue = new List<AnimationState>();

		public AnimationState this[string name] => states.Find(s => s.name == name && !s.queuedClone);
		public bool isPlaying => states.Exists(s => s.enabled);
		public IEnumerator GetEnumerator() => states.ToArray().GetEnumerator();

		public void AddClip(AnimationClip c, string name)
		{
			var s = this[name];
			if (s != null) s.clip = c;
			else states.Add(new AnimationState { name = name, clip = c });
		}
		public void RemoveClip(AnimationClip c) { states.RemoveAll(s => s.clip == c); queue.RemoveAll(s => s.clip == c); }

		public bool Play(string name) => Run(this[name]);
		// cross-fading is immediate here: there are no poses to blend
		public void CrossFade(string name, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) => Run(this[name]);
		// queued to play when the playing clips have completed
		public AnimationState CrossFadeQueued(string name, float fadeLength = 0.3f)
		{
			var src = this[name]; if (src == null) return null;
			var q = new AnimationState { name = name, clip = src.clip, speed = src.speed, queuedClone = true };
			states.Add(q);
			if (!isPlaying) Run(q); else queue.Add(q);
			return q;
		}

		public void Stop() { foreach (var s in states) { s.enabled = false; s.time = 0; } states.RemoveAll(s => s.queuedClone); queue.Clear(); }
		public bool IsPlaying(string name) => states.Exists(s => s.enabled && s.name == name);

		bool Run(AnimationState st)
		{
			if (st == null) return false;
			foreach (var s in states)
				if (s != st && s.enabled) { s.enabled = false; s.time = 0; }
			states.RemoveAll(s => s.queuedClone && !s.enabled && s != st && !queue.Contains(s));
			if (!st.enabled) st.time = 0;
			st.enabled = true;
			return true;
		}

		void Tick(float dt)
		{
			foreach (var s in states.ToArray())
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				if (s.speed >= 0 ? s.time >= s.length : s.time <= 0)
				{
					s.enabled = false; s.time = 0;
					if (s.queuedClone) states.Remove(s);
				}
			}
			if (queue.Count > 0 && !isPlaying) { var q = queue[0]; queue.RemoveAt(0); Run(q); }
		}

		internal static void Engine_Tick(float dt)
		{
			foreach (var o in FindObjectsOfType(typeof(Animation)))
				if (o is Animation a && a.enabled) a.Tick(dt);
		}
	}
}
