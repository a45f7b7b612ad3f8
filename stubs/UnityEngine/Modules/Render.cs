// Stand-in for UnityEngine.Renderer / Material / Shader / Texture / Texture2D: colours and sizes are kept, nothing is drawn (Unity engine is not available here).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		// colours a shader has not been given start white, as Unity's built-in shaders declare them
		public Color GetColor(string p) => colors.TryGetValue(p, out Color c) ? c : Color.white;
		public void SetColor(string p, Color c) => colors[p] = c;
	}

	public class Renderer : Component
	{
		Material own;
		// like Unity: the first read of material makes this renderer its own one
		public Material material { get => own ??= new Material { name = " (Instance)" }; set => own = value; }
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
