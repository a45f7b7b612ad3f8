// Stand-in for UnityEngine.WWW / WWWForm: real HTTP GET/POST on a background task, forms url-encoded (Unity engine is not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW
	{
		/// <summary>
		/// Progress here is only 0 or 1, unlike Unity, whose WWW reports progress as the download
		/// advances.
		/// </summary>
		static readonly HttpClient s_http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly Task m_task;
		volatile bool m_done;
		byte[] m_bytes = new byte[0];
		string m_error;
		AssetBundle m_bundle;
		Texture2D m_texture;

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] postData, Hashtable headers)
		{
			this.url = url;
			m_task = Task.Run(async () =>
			{
				try
				{
					var req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url.Contains("://") ? url : "http://" + url);
					if (postData != null) req.Content = new ByteArrayContent(postData);
					if (headers != null)
						foreach (DictionaryEntry h in headers)
							if (!req.Headers.TryAddWithoutValidation((string)h.Key, (string)h.Value)) req.Content?.Headers.TryAddWithoutValidation((string)h.Key, (string)h.Value);
					using var res = await s_http.SendAsync(req);
					m_bytes = await res.Content.ReadAsByteArrayAsync();
					if (!res.IsSuccessStatusCode) m_error = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
				catch (Exception e) { m_error = e.InnerException?.Message ?? e.Message; }
				finally { m_done = true; }
			});
		}
		// The version cache is not kept: the bundle is downloaded each time.
		public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);

		public string url { get; }
		public bool isDone => m_done;
		public float progress => m_done ? 1f : 0f;
		public float uploadProgress => m_done ? 1f : 0f;
		public string error => m_done ? m_error : null;
		public byte[] bytes => m_done ? m_bytes : new byte[0];
		public string text => Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
		public Texture2D texture
		{
			get
			{
				if (m_texture == null) { m_texture = new Texture2D(2, 2); m_texture.LoadImage(bytes); }
				return m_texture;
			}
		}
		/// <summary>
		/// Bundles are read here as zip archives, not in Unity's own asset bundle format.
		/// </summary>
		public AssetBundle assetBundle
		{
			get
			{
				if (m_bundle == null && m_done && m_error == null)
					try { m_bundle = AssetBundle.FromZip(m_bytes); }
					catch (InvalidDataException e) { Debug.LogError("WWW.assetBundle: " + url + " is not a bundle: " + e.Message); }
				return m_bundle;
			}
		}
		internal void Engine_Wait() => m_task.Wait(TimeSpan.FromSeconds(35));
	}

	public sealed class WWWForm
	{
		readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) => m_fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));

		public Hashtable headers => new Hashtable { ["Content-Type"] = "application/x-www-form-urlencoded" };
		public byte[] data
		{
			get
			{
				var sb = new StringBuilder();
				foreach (var f in m_fields) sb.Append(sb.Length > 0 ? "&" : "").Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value));
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}
	}
}
