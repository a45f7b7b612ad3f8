// Stand-in for UnityEngine.Collider / BoxCollider / CapsuleCollider / CharacterController / Rigidbody / Collision / Physics (Unity engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
		// local axis-aligned box (center, half size) before the transform
		internal virtual void LocalBox(out Vector3 c, out Vector3 half) { c = Vector3.zero; half = Vector3.one * 0.5f; }
		public Bounds bounds
		{
			get
			{
				LocalBox(out Vector3 c, out Vector3 h);
				var b = new Bounds(transform.TransformPoint(c), Vector3.zero);
				for (int i = 0; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(c + new Vector3((i & 1) != 0 ? h.x : -h.x, (i & 2) != 0 ? h.y : -h.y, (i & 4) != 0 ? h.z : -h.z)));
				return b;
			}
		}
		internal bool Live => this != null && enabled && gameObject.activeInHierarchy;
		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			if (!bounds.IntersectRay(ray, out float d) || d > maxDistance) return false;
			// Colliders are hit as world boxes, and the normal is just the reversed ray direction,
			// unlike Unity, which returns the surface normal of the actual shape.
			hit.distance = d; hit.point = ray.GetPoint(d); hit.normal = -ray.direction; hit.collider = this;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override void LocalBox(out Vector3 c, out Vector3 half) { c = center; half = size * 0.5f; }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f;
		public int direction = 1;
		internal override void LocalBox(out Vector3 c, out Vector3 half)
		{
			// The capsule is treated as a box around it, without Unity's rounded ends.
			c = center; half = Vector3.one * radius; half[direction] = Math.Max(radius, height / 2);
		}
	}

	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f;
		public bool detectCollisions = true;
		public bool isGrounded { get; private set; }
		internal override void LocalBox(out Vector3 c, out Vector3 half) { c = center; half = new Vector3(radius, Math.Max(radius, height / 2), radius); }

		// Moves along y, then x, then z, stopping at the faces of solid (non-trigger) colliders in the way.
		public CollisionFlags Move(Vector3 motion)
		{
			// The controller moves as a box here, with no capsule sweep, step offset or slope
			// limit, so it never slides over edges or climbs steps and slopes as Unity's does.
			var solids = new List<Bounds>();
			foreach (Collider c in Physics.AllColliders())
				if (c != this && !c.isTrigger && c.Live && !(c is CharacterController cc && !cc.detectCollisions) && !c.transform.IsChildOf(transform))
					solids.Add(c.bounds);
			var flags = CollisionFlags.None; Vector3 pos = transform.position;
			foreach (Bounds s in solids) // as Unity's: first out of a solid it got into (grown back after a squeeze), the shortest way
			{
				Bounds me = bounds; me.center += pos - transform.position;
				if (!Physics.Overlap(me, s)) continue;
				int axis = 0; float push = float.MaxValue;
				for (int a = 0; a < 3; a++) { float p = s.max[a] - me.min[a] < me.max[a] - s.min[a] ? s.max[a] - me.min[a] : s.min[a] - me.max[a]; if (Math.Abs(p) < Math.Abs(push)) { push = p; axis = a; } }
				pos[axis] += push;
			}
			foreach (int axis in new[] { 1, 0, 2 })
			{
				float d = motion[axis]; if (d == 0) continue;
				Bounds me = bounds; me.center += pos - transform.position;
				Bounds moved = me; Vector3 step = Vector3.zero; step[axis] = d; moved.center += step;
				foreach (Bounds s in solids)
				{
					if (!Physics.Overlap(moved, s) || Physics.Overlap(me, s)) continue;
					float limit = d > 0 ? s.min[axis] - me.max[axis] : s.max[axis] - me.min[axis];
					if (Math.Abs(limit) < Math.Abs(d)) d = limit;
					flags |= axis != 1 ? CollisionFlags.Sides : motion.y < 0 ? CollisionFlags.Below : CollisionFlags.Above;
				}
				pos[axis] += d;
			}
			transform.position = pos;
			isGrounded = (flags & CollisionFlags.Below) != 0;
			return flags;
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// This class only holds these values and moves nothing itself; in Unity a non-kinematic
		/// body with useGravity falls.
		/// </summary>
		public bool isKinematic, useGravity = true;
		public Vector3 velocity;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider != null ? collider.gameObject : null;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static bool Overlap(Bounds a, Bounds b)
		{
			const float e = 1e-4f;
			for (int i = 0; i < 3; i++) if (a.min[i] >= b.max[i] - e || a.max[i] <= b.min[i] + e) return false;
			return true;
		}

		internal static IEnumerable<Collider> AllColliders()
		{
			foreach (var o in Object.FindObjectsOfType(typeof(Collider))) if (o is Collider c) yield return c;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity) => Raycast(new Ray(origin, direction), out hit, maxDistance);
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
		{
			hit = default; bool found = false;
			foreach (var c in AllColliders())
				if (c.Live && !c.isTrigger && c.Raycast(ray, out RaycastHit h, maxDistance) && (!found || h.distance < hit.distance)) { hit = h; found = true; }
			return found;
		}

		// Unity's trigger rules on world boxes: a pair where at least one is a trigger fires
		// OnTriggerEnter once, OnTriggerStay while the boxes overlap, OnTriggerExit when they part.
		internal static void Engine_Simulate()
		{
			var live = new List<Collider>();
			foreach (var c in AllColliders())
				if (c.Live && !(c is CharacterController cc && !cc.detectCollisions)) live.Add(c);
			var boxes = new Bounds[live.Count];
			for (int i = 0; i < live.Count; i++) boxes[i] = live[i].bounds;
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					// No Rigidbody is needed for a pair to fire here, unlike Unity, which sends
					// trigger messages only when at least one side has a Rigidbody or
					// CharacterController.
					if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject || !boxes[i].Intersects(boxes[j])) continue;
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (ra != null && ra == rb) continue;
					now.Add(touching.Contains((b, a)) ? (b, a) : (a, b));
				}
			var stays = new List<(Collider, Collider)>();
			foreach (var k in now) if (!touching.Remove(k)) Fire("OnTriggerEnter", k); else stays.Add(k);
			foreach (var k in touching) if (k.Item1.Live && k.Item2.Live) Fire("OnTriggerExit", k);
			foreach (var k in stays) if (k.Item1.Live && k.Item2.Live) Fire("OnTriggerStay", k);
			touching = now;
		}

		static void Fire(string msg, (Collider a, Collider b) k)
		{
			Send(k.a, msg, k.b);
			Send(k.b, msg, k.a); // also when the first receiver switched its own object off
		}
		static void Send(Collider self, string msg, Collider other)
		{
			if (self == null || other == null || !self.gameObject.activeInHierarchy) return;
			self.gameObject.SendMessage(msg, other, SendMessageOptions.DontRequireReceiver);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject && rb.gameObject.activeInHierarchy) rb.gameObject.SendMessage(msg, other, SendMessageOptions.DontRequireReceiver);
		}
	}
}
