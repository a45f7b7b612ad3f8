// Stand-in for UnityEngine.Resources / TextAsset / AssetBundle: assets read from src/Assets/Resources and from zip bundles (Unity engine is not available here).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_bytes;
		internal TextAsset(string name, byte[] bytes) { this.name = name; m_bytes = bytes; }
		public byte[] bytes => m_bytes;
		public string text => Encoding.UTF8.GetString(m_bytes).TrimStart('\uFEFF');
		public override string ToString() => text;
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
		static string s_root;
		static readonly string[] TextExt = { ".txt", ".xml", ".csv", ".json", ".bytes", ".lua" };

		// AppContext.BaseDirectory/src/Assets/Resources (Game.csproj copies it there), else the nearest one up the tree.
		internal static string Root
		{
			get
			{
				if (s_root != null) return s_root;
				string rel = Path.Combine("src", "Assets", "Resources");
				for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, rel))) return s_root = Path.Combine(d.FullName, rel);
				return Path.Combine(AppContext.BaseDirectory, rel);
			}
		}

		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type type)
		{
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? ""), stem = Path.GetFileName(path);
			if (!Directory.Exists(dir)) return null;
			foreach (var f in Directory.GetFiles(dir))
				if (string.Equals(Path.GetFileNameWithoutExtension(f), stem, StringComparison.OrdinalIgnoreCase) && LoadFile(f) is Object o && type.IsInstanceOfType(o))
					return o;
			return null;
		}
		public static Object[] LoadAll(string path)
		{
			var r = new List<Object>();
			string dir = Path.Combine(Root, path);
			if (Directory.Exists(dir))
				foreach (var f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
					if (LoadFile(f) is Object o) r.Add(o);
			return r.ToArray();
		}
		/// <summary>
		/// The whole cache is dropped, so a later Load builds new objects even for assets still in
		/// use, whereas Unity unloads only unreferenced assets, and asynchronously.
		/// </summary>
		public static void UnloadUnusedAssets() => s_cache.Clear();

		// The extension decides the type; the same file gives the same asset until unloaded.
		static Object LoadFile(string file)
		{
			if (s_cache.TryGetValue(file, out var o) && o != null) return o;
			string ext = Path.GetExtension(file).ToLowerInvariant(), name = Path.GetFileNameWithoutExtension(file);
			if (Array.IndexOf(TextExt, ext) >= 0) o = new TextAsset(name, File.ReadAllBytes(file));
			else if (ext == ".prefab") o = LoadPrefab(file, name);
			else if (ext == ".png" || ext == ".jpg") { var t = new Texture2D(2, 2) { name = name }; t.LoadImage(File.ReadAllBytes(file)); o = t; }
			else return null;
			return s_cache[file] = o;
		}

		// Each non-empty line "<path>: <Type>[, <Type>...]"; path "." is the root, "a/b" a child made on demand.
		static GameObject LoadPrefab(string file, string name)
		{
			// Components get no stored field values, only the defaults set by Serialized, whereas
			// a Unity prefab restores the values saved with it.
			Engine.s_loadingAsset = true;
			try
			{
				var root = new GameObject(name);
				foreach (var raw in File.ReadAllLines(file))
				{
					string line = raw.Trim();
					if (line.Length == 0) continue;
					int colon = line.IndexOf(':');
					string path = (colon < 0 ? line : line.Substring(0, colon)).Trim();
					Transform t = root.transform;
					if (path != "." && path != "")
						foreach (var part in path.Split('/'))
						{
							Transform c = t.Find(part);
							if (c == null) { c = new GameObject(part).transform; c.SetParent(t, false); }
							t = c;
						}
					if (colon < 0) continue;
					foreach (var tn in line.Substring(colon + 1).Split(','))
					{
						string n = tn.Trim();
						if (n.Length == 0) continue;
						Type type = FindType(n);
						if (type == null) Debug.LogError("Prefab " + file + ": unknown type " + n);
						else if (type != typeof(Transform)) Serialized(t.gameObject.AddComponent(type), 0);
					}
				}
				return root;
			}
			finally { Engine.s_loadingAsset = false; }
		}

		// As Unity's deserializer: no serialized field of a game script is null; serializable classes get an instance, arrays and lists are empty, strings "".
		static void Serialized(object o, int depth)
		{
			for (Type t = o.GetType(); t != null && t.Assembly.GetName().Name == "Assembly-CSharp"; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					if (!Object.IsSerialized(f) || f.GetValue(o) != null) continue;
					if (ft == typeof(string)) f.SetValue(o, "");
					else if (ft.IsArray) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(ft));
					else if (depth < 7 && ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && ft.IsDefined(typeof(SerializableAttribute), false) && ft.Assembly.GetName().Name == "Assembly-CSharp" && ft.GetConstructor(Type.EmptyTypes) != null)
					{
						// Nested serializable classes get instances only down to depth 7 here,
						// where Unity's serializer goes to depth 10.
						object v = Activator.CreateInstance(ft);
						Serialized(v, depth + 1);
						f.SetValue(o, v);
					}
				}
		}

		static Type FindType(string n)
		{
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
			{
				var t = a.GetType(n) ?? a.GetType("UnityEngine." + n);
				if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}
	}

	// A bundle is a zip; an entry is found by its file name without extension and read as a TextAsset.
	public class AssetBundle : Object
	{
		readonly Dictionary<string, byte[]> m_entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<string, Object> m_loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		internal static AssetBundle FromZip(byte[] binary)
		{
			var b = new AssetBundle();
			using (var zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read))
				foreach (var e in zip.Entries)
				{
					if (e.FullName.EndsWith("/")) continue;
					using var s = e.Open();
					var ms = new MemoryStream();
					s.CopyTo(ms);
					b.m_entries[Path.GetFileNameWithoutExtension(e.Name)] = ms.ToArray();
				}
			return b;
		}

		public Object Load(string name) => Load(name, typeof(Object));
		public Object Load(string name, Type type)
		{
			if (!m_entries.TryGetValue(name, out var data)) return null;
			// Every entry becomes a TextAsset whatever its extension, so asking for another type
			// gives null, while a Unity bundle can hold prefabs, textures and other asset types.
			if (!m_loaded.TryGetValue(name, out var o)) m_loaded[name] = o = new TextAsset(name, data);
			return type.IsInstanceOfType(o) ? o : null;
		}
	}
}
