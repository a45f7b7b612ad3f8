// Stand-in for UnityEngine.Input / Touch / TouchPhase / KeyCode / LocationService (Unity engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId, tapCount;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319, Mouse0 = 323, Mouse1, Mouse2,
	}

	// The host feeds events; each frame (Engine_BeginFrame) applies at most one change per key,
	// mouse button and finger, so a press and release fed together are seen on two frames.
	// As on a phone, the first finger also drives mouse button 0 and mousePosition.
	public static class Input
	{
		struct Ev { public int kind, code; public bool down; public TouchPhase phase; public Vector2 pos; }
		static readonly List<Ev> pending = new List<Ev>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), downNow = new HashSet<KeyCode>(), upNow = new HashSet<KeyCode>();
		static readonly bool[] mHeld = new bool[3], mDown = new bool[3], mUp = new bool[3];
		static readonly List<Touch> touchList = new List<Touch>();
		static float lastTouchTime;

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount => touchList.Count;
		public static Touch[] touches => touchList.ToArray();
		public static Touch GetTouch(int i) => touchList[i];
		public static bool GetKey(KeyCode k) => held.Contains(k);
		public static bool GetKeyDown(KeyCode k) => downNow.Contains(k);
		public static bool GetKeyUp(KeyCode k) => upNow.Contains(k);
		public static bool GetMouseButton(int b) => mHeld[b];
		public static bool GetMouseButtonDown(int b) => mDown[b];
		public static bool GetMouseButtonUp(int b) => mUp[b];
		public static readonly LocationService location = new LocationService();

		public static void FeedKey(KeyCode key, bool down) => Add(new Ev { kind = 0, code = (int)key, down = down });
		public static void FeedMouse(int button, bool down, Vector2 pos) => Add(new Ev { kind = 1, code = button, down = down, pos = pos });
		public static void FeedTouch(TouchPhase phase, Vector2 pos) => Add(new Ev { kind = 2, phase = phase, pos = pos });
		static void Add(Ev e) { lock (pending) pending.Add(e); }

		internal static void Engine_BeginFrame()
		{
			downNow.Clear(); upNow.Clear();
			for (int b = 0; b < 3; b++) mDown[b] = mUp[b] = false;
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touchList.Count; i++) { var t = touchList[i]; t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; touchList[i] = t; }
			var used = new HashSet<(int, int)>();
			lock (pending)
				for (int i = 0; i < pending.Count; i++)
				{
					Ev e = pending[i];
					var key = e.kind == 2 ? (1, 0) : (e.kind, e.code); // the finger shares mouse button 0
					if (!used.Add(key)) continue;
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
				else if (!e.down && held.Remove(k)) upNow.Add(k);
				return;
			}
			mousePosition = e.pos;
			bool down = e.kind == 1 ? e.down : e.phase == TouchPhase.Began || e.phase == TouchPhase.Moved || e.phase == TouchPhase.Stationary;
			if (down && !mHeld[e.code]) mDown[e.code] = true;
			if (!down && mHeld[e.code]) mUp[e.code] = true;
			mHeld[e.code] = down;
			if (e.kind != 2) return;
			float now = Time.realtimeSinceStartup;
			int idx = touchList.FindIndex(t => t.fingerId == 0);
			if (idx < 0) { if (e.phase != TouchPhase.Began) return; touchList.Add(new Touch { tapCount = 1, position = e.pos }); idx = touchList.Count - 1; }
			var tc = touchList[idx];
			tc.deltaPosition = e.phase == TouchPhase.Began ? Vector2.zero : e.pos - tc.position;
			tc.deltaTime = now - lastTouchTime; lastTouchTime = now;
			tc.position = e.pos; tc.phase = e.phase;
			touchList[idx] = tc;
		}
	}

	public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }

	public struct LocationInfo { public float latitude, longitude, altitude, horizontalAccuracy; public double timestamp; }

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
