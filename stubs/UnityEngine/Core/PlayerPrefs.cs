// Stand-in for UnityEngine.PlayerPrefs: typed keys kept in persistentDataPath/playerprefs.json, read on first use, written on each Set (Unity engine is not available here).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// value = type letter (i, s) + text
		static Dictionary<string, string> s_prefs;
		static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (s_prefs == null)
				{
					string p = FilePath;
					s_prefs = File.Exists(p) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(p)) : new Dictionary<string, string>();
				}
				return s_prefs;
			}
		}
		static string Get(string key, char type) => Prefs.TryGetValue(key, out var v) && v.Length > 0 && v[0] == type ? v.Substring(1) : null;
		/// <summary>
		/// Every Set rewrites the whole file at once, while Unity keeps changes in memory until
		/// Save or quitting.
		/// </summary>
		static void Set(string key, char type, string value) { Prefs[key] = type + value; Save(); }

		public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string v ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
		public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Set(key, 's', value ?? "");
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
		public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));

		internal static void Engine_Reset() => s_prefs = null;
	}
}
