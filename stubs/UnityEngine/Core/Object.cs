// Stand-in for UnityEngine.Object / HideFlags: names, Destroy, destroyed objects equal null, Instantiate clones a tree with inner references remapped (Unity engine is not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideAndDontSave = 61 }

	public class Object
	{
		static int s_nextId;
		int m_id = ++s_nextId;
		internal bool m_destroyed;
		string m_name = "";

		public virtual string name { get => m_name; set => m_name = value; }
		public HideFlags hideFlags { get; set; }
		public override string ToString() => name + " (" + GetType().FullName + ")";
		public override bool Equals(object o) => o is Object b ? this == b : o == null && m_destroyed;
		public override int GetHashCode() => m_id;

		internal static bool Dead(Object o) => (object)o == null || o.m_destroyed;
		public static bool operator ==(Object a, Object b) { bool da = Dead(a), db = Dead(b); return da || db ? da && db : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);

		public static void Destroy(Object obj, float t = 0f) => Engine.ScheduleDestroy(obj, t);
		public static void DestroyObject(Object obj, float t = 0f) => Engine.ScheduleDestroy(obj, t);
		public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);

		public static Object FindObjectOfType(Type type) { var a = FindObjectsOfType(type); return a.Length > 0 ? a[0] : null; }
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		// Active scene objects only, as Unity does.
		public static Object[] FindObjectsOfType(Type type)
		{
			var r = new List<Object>();
			foreach (var go in Engine.SceneObjects())
			{
				if (type.IsInstanceOfType(go)) r.Add(go);
				foreach (var c in go.m_comps) if (type.IsInstanceOfType(c) && !c.m_destroyed) r.Add(c);
			}
			return r.ToArray();
		}

		public static Object Instantiate(Object original) => Clone(original, false, default, default);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, true, position, rotation);

		static Object Clone(Object original, bool place, Vector3 pos, Quaternion rot)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				// An object that is neither a GameObject nor a Component is copied with
				// MemberwiseClone, so its reference fields (lists, arrays, nested objects) stay
				// shared with the original; Unity's Instantiate copies the serialized data into a
				// new object instead.
				var o = (Object)original.MemberwiseClone();
				o.m_id = ++s_nextId;
				o.name = original.name + "(Clone)";
				return o;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(src, null, map);
			foreach (var kv in new List<KeyValuePair<object, object>>(map))
				if (kv.Key is Component c && !(c is Transform)) CopyFields(c, kv.Value, c.GetType(), map);
			root.name = src.name + "(Clone)";
			if (place) { root.transform.position = pos; root.transform.rotation = rot; }
			Engine.AddToScene(root);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject s, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(s.name, true) { m_activeSelf = s.m_activeSelf, tag = s.tag, layer = s.layer };
			Transform st = s.transform, t = g.transform;
			map[s] = g; map[st] = t;
			t.m_localPosition = st.m_localPosition; t.m_localRotation = st.m_localRotation; t.m_localScale = st.m_localScale;
			if (parent != null) { t.m_parent = parent; parent.m_children.Add(t); }
			foreach (var c in s.m_comps)
			{
				if (c is Transform || c.m_destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(n);
				if (c is Behaviour b) ((Behaviour)n).m_enabled = b.m_enabled;
				map[c] = n;
			}
			foreach (var ch in st.m_children) CloneTree(ch.gameObject, t, map);
			return g;
		}

		// Engine and plug-in types keep all their state; game scripts keep what Unity serializes
		// (public fields); the rest stays as the new instance's constructor made it.
		static readonly object Skip = new object();
		// What Unity's serializer keeps of a game script: public fields, not readonly or [NonSerialized] ones (the game marks none [SerializeField]).
		internal static bool IsSerialized(FieldInfo f) => f.IsPublic && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false);
		static bool Native(Type t) { string a = t.Assembly.GetName().Name; return a == "UnityEngine" || a == "NGUI" || a == "Plugins"; }

		static void CopyFields(object src, object dst, Type t, Dictionary<object, object> map)
		{
			for (; t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				bool native = Native(t);
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!native && !IsSerialized(f)) continue;
					object v = Copy(f.GetValue(src), native, map);
					if (v != Skip) f.SetValue(dst, v);
				}
			}
		}

		static object Copy(object v, bool native, Dictionary<object, object> map)
		{
			if (v == null || v is string) return v;
			if (v is Delegate) return Skip;
			if (map.TryGetValue(v, out var m)) return m;
			Type t = v.GetType();
			if (v is Object || t.IsValueType || v is Type) return v;
			if (v is Array a)
			{
				var r = (Array)a.Clone(); map[v] = r;
				for (int i = 0; i < r.Length; i++) { var e = Copy(a.GetValue(i), native, map); r.SetValue(e == Skip ? null : e, i); }
				return r;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var r = (IList)Activator.CreateInstance(t); map[v] = r;
				foreach (var e in (IList)v) { var c = Copy(e, native, map); r.Add(c == Skip ? null : c); }
				return r;
			}
			if (native && v is IDictionary d && t.GetConstructor(Type.EmptyTypes) != null)
			{
				var r = (IDictionary)Activator.CreateInstance(t); map[v] = r;
				foreach (DictionaryEntry e in d) { var c = Copy(e.Value, native, map); r[e.Key] = c == Skip ? null : c; }
				return r;
			}
			if (native ? Native(t) : !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false) && !Native(t) && !t.FullName.StartsWith("System."))
			{
				// Because map records each copy, two fields that point at one serializable object
				// still share a single copy in the clone; Unity's serializer stores such plain
				// classes by value, so its clone gives each field its own copy.
				var r = RuntimeHelpers.GetUninitializedObject(t); map[v] = r;
				for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
					foreach (var f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{ var c = Copy(f.GetValue(v), native, map); if (c != Skip) f.SetValue(r, c); }
				return r;
			}
			return native ? v : Skip;
		}
	}
}
