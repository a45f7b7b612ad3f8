// Stand-in for UnityEngine.Input / Touch / TouchPhase / KeyCode / LocationService (Unity engine is not available here).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// The phone's back key is the one key the game reads.
	public enum KeyCode { None = 0, Escape = 27 }

	// The host feeds events; each frame (Engine_BeginFrame) applies at most one change per key
	// and finger, so a press and release fed together are seen on two frames.
	// As on a phone, the one finger also drives mouse button 0 and mousePosition.
	public static class Input
	{
		struct Ev { public int kind, code; public bool down; public TouchPhase phase; public Vector2 pos; }
		static readonly List<Ev> pending = new List<Ev>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), downNow = new HashSet<KeyCode>();
		static readonly bool[] mHeld = new bool[3], mDown = new bool[3], mUp = new bool[3];
		static readonly List<Touch> touchList = new List<Touch>();

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount => touchList.Count;
		public static Touch GetTouch(int i) => touchList[i];
		public static bool GetKeyDown(KeyCode k) => downNow.Contains(k);
		public static bool GetMouseButton(int b) => mHeld[b];
		public static bool GetMouseButtonDown(int b) => mDown[b];
		public static bool GetMouseButtonUp(int b) => mUp[b];
		public static readonly LocationService location = new LocationService();

		public static void FeedKey(KeyCode key, bool down) => Add(new Ev { kind = 0, code = (int)key, down = down });
		public static void FeedTouch(TouchPhase phase, Vector2 pos) => Add(new Ev { kind = 2, phase = phase, pos = pos });
		static void Add(Ev e) { lock (pending) pending.Add(e); }

		internal static void Engine_BeginFrame()
		{
			downNow.Clear();
			for (int b = 0; b < 3; b++) mDown[b] = mUp[b] = false;
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touchList.Count; i++) { var t = touchList[i]; t.phase = TouchPhase.Stationary; touchList[i] = t; }
			var used = new HashSet<(int, int)>();
			lock (pending)
				for (int i = 0; i < pending.Count; i++)
				{
					Ev e = pending[i];
					if (!used.Add((e.kind, e.code))) continue;
					Apply(e); pending.RemoveAt(i--);
				}
			AndroidActivity.Engine_Deliver();
		}

		static void Apply(Ev e)
		{
			if (e.kind == 0)
			{
				var k = (KeyCode)e.code;
				if (e.down && held.Add(k)) downNow.Add(k);
				else if (!e.down) held.Remove(k);
				return;
			}
			mousePosition = e.pos;
			bool down = e.phase == TouchPhase.Began || e.phase == TouchPhase.Moved || e.phase == TouchPhase.Stationary;
			if (down && !mHeld[0]) mDown[0] = true;
			if (!down && mHeld[0]) mUp[0] = true;
			mHeld[0] = down;
			if (touchList.Count == 0) { if (e.phase != TouchPhase.Began) return; touchList.Add(default); }
			touchList[0] = new Touch { position = e.pos, phase = e.phase };
		}
	}

	public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }

	public struct LocationInfo { public float latitude, longitude; }

	// No positioning hardware here: starting the service ends in Failed.
	public class LocationService
	{
		public bool isEnabledByUser => true;
		public LocationServiceStatus status { get; private set; }
		public LocationInfo lastData => default;
		public void Start() { status = LocationServiceStatus.Failed; }
		public void Stop() { status = LocationServiceStatus.Stopped; }
	}
}
