// Stand-in for UnityEngine.Renderer / Material / Shader / Texture / Texture2D: state is kept, nothing is drawn (Unity engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		// every shader name is known: there is no GPU to refuse one
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Shader shader;
		public Material(Shader s) { shader = s; name = s != null ? s.name : ""; }
		public Material(Material m)
		{
			shader = m.shader; name = m.name;
			colors = new Dictionary<string, Color>(m.colors); floats = new Dictionary<string, float>(m.floats); textures = new Dictionary<string, Texture>(m.textures);
		}
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		// colours a shader has not been given start white, as Unity's built-in shaders declare them
		public Color GetColor(string p) => colors.TryGetValue(p, out Color c) ? c : Color.white;
		public void SetColor(string p, Color c) => colors[p] = c;
		public float GetFloat(string p) => floats.TryGetValue(p, out float f) ? f : 0f;
		public void SetFloat(string p, float f) => floats[p] = f;
		public Texture GetTexture(string p) => textures.TryGetValue(p, out Texture t) ? t : null;
		public void SetTexture(string p, Texture t) => textures[p] = t;
	}

	public class Renderer : Component
	{
		Material shared, own;
		public bool enabled = true;
		public Material sharedMaterial { get => shared; set { shared = value; own = null; } }
		// like Unity: the first read of material makes this renderer its own copy
		public Material material
		{
			get { if (own == null) { own = shared != null ? new Material(shared) : new Material((Shader)null); own.name += " (Instance)"; shared = own; } return own; }
			set { shared = own = value; }
		}
		public Material[] materials { get => new[] { material }; set => material = value != null && value.Length > 0 ? value[0] : null; }
		public Material[] sharedMaterials { get => new[] { shared }; set => sharedMaterial = value != null && value.Length > 0 ? value[0] : null; }
		public Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { Resize(width, height); }
		public bool Resize(int w, int h) { width = w; height = h; return true; }
		// Reads the size from a PNG or JPEG header; the pixels are not decoded: nothing is drawn here.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24) return false;
			if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
				return Resize(data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19], data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23]);
			if (data[0] == 0xFF && data[1] == 0xD8)
				for (int i = 2; i + 9 < data.Length;)
				{
					if (data[i] != 0xFF) { i++; continue; }
					int m = data[i + 1], len = data[i + 2] << 8 | data[i + 3];
					if (m >= 0xC0 && m <= 0xC3) return Resize(data[i + 7] << 8 | data[i + 8], data[i + 5] << 8 | data[i + 6]);
					i += 2 + len;
				}
			return false;
		}
	}
}
