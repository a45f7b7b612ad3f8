// Stand-in for UnityEngine.GameObject / SendMessageOptions: components, activation, tags, Find and messages by method name (Unity engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_comps = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_asset; // prefab / not (yet) in the scene: no lifecycle
		readonly Transform m_transform;

		/// <summary>
		/// Made while Engine.s_loadingAsset is set during prefab loading, the object stays out of
		/// the scene and gets no Awake or OnEnable, whereas in Unity a constructed GameObject
		/// always joins the active scene.
		/// </summary>
		public GameObject(string name) : this(name, Engine.s_loadingAsset) { if (!m_asset) Engine.AddToScene(this); }
		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (var t in components) AddComponent(t);
		}
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			m_asset = asset;
			m_transform = new Transform();
			Attach(m_transform);
		}
		internal void Attach(Component c) { c.m_go = this; m_comps.Add(c); }

		public Transform transform => m_transform;
		public GameObject gameObject => this;
		/// <summary>
		/// Any int is kept here, unlike Unity, which logs an error for a layer outside 0 to 31.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted here, unlike Unity, which throws when the tag is not defined in
		/// the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool CompareTag(string t) => tag == t;
		public GUIText guiText => GetComponent<GUIText>();
		public bool activeSelf => m_activeSelf;
		public bool activeInHierarchy => !m_destroyed && m_activeSelf && (m_transform.m_parent == null ? !m_asset : m_transform.m_parent.gameObject.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			bool was = activeInHierarchy;
			m_activeSelf = value;
			if (was != activeInHierarchy) Engine.ActivationChanged(this, !was);
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var need in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (need != null && GetComponent(need) == null) AddComponent(need);
			// A second Transform is created and attached here, unlike Unity, which refuses it with
			// an error and returns null.
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is MonoBehaviour mb && !m_asset) Engine.Register(mb, activeInHierarchy);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type)
		{
			foreach (var c in m_comps) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(string type)
		{
			foreach (var c in m_comps) if (c.GetType().Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>() => Cast<T>(Collect(typeof(T), false, false, false));
		public Component GetComponentInChildren(Type type) { var l = Collect(type, true, false, true); return l.Count > 0 ? l[0] : null; }
		public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T));
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Cast<T>(Collect(typeof(T), true, includeInactive, false));
		public Component GetComponentInParent(Type type)
		{
			for (Transform t = m_transform; t != null; t = t.m_parent)
				if (t.gameObject.activeInHierarchy || m_asset) { var c = t.gameObject.GetComponent(type); if (c != null) return c; }
			return null;
		}
		public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));

		static T[] Cast<T>(List<Component> l) { var r = new T[l.Count]; for (int i = 0; i < r.Length; i++) r[i] = (T)(object)l[i]; return r; }
		// Depth first from this object; inactive objects (and their children) only with includeInactive.
		List<Component> Collect(Type type, bool children, bool includeInactive, bool first, List<Component> into = null)
		{
			into = into ?? new List<Component>();
			if (children && !includeInactive && !m_activeSelf) return into;
			foreach (var c in m_comps)
				if (type.IsInstanceOfType(c)) { into.Add(c); if (first) return into; }
			if (children)
				foreach (var ch in m_transform.m_children.ToArray())
				{
					ch.gameObject.Collect(type, true, includeInactive, first, into);
					if (first && into.Count > 0) break;
				}
			return into;
		}

		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}
		public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Broadcast(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver! (" + name + ")");
		}
		bool Broadcast(string methodName, object value)
		{
			bool any = Deliver(methodName, value);
			foreach (var ch in m_transform.m_children.ToArray()) any |= ch.gameObject.Broadcast(methodName, value);
			return any;
		}
		// Every script on an active object that has the method gets it (disabled scripts too, as in Unity).
		bool Deliver(string methodName, object value)
		{
			if (!activeInHierarchy) return false;
			bool any = false;
			foreach (var c in m_comps.ToArray())
				if (c is MonoBehaviour mb && !mb.m_destroyed)
				{
					var m = Engine.FindMethod(mb.GetType(), methodName, value);
					if (m == null) continue;
					any = true;
					Engine.Call(mb, m, value);
				}
			return any;
		}

		// A name or a path "a/b/c" ("/a/..." anchored at a root); active objects only.
		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (var go in Engine.SceneObjects())
			{
				Transform t = go.transform;
				int i = parts.Length - 1;
				while (i >= 0 && t != null && t.name == parts[i]) { t = t.m_parent; i--; }
				if (i < 0 && (!name.StartsWith("/") || t == null)) return go;
			}
			return null;
		}
	}
}
