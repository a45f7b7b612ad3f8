// Stand-in for UnityEngine.Application / Debug / LogType / RuntimePlatform / NetworkReachability / SystemLanguage: paths from settings, log to the console (Unity engine is not available here).
using System;
using System.IO;

namespace UnityEngine
{
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum SystemLanguage { Chinese = 6, English = 10 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		static LogCallback s_logCallback;

		// $GAME_DATA, else ./gamedata; created on first use.
		public static string persistentDataPath
		{
			get
			{
				string d = Path.GetFullPath(Setting("GAME_DATA", "gamedata"));
				Directory.CreateDirectory(d);
				return d;
			}
		}
		// The folder that holds Resources/ (src/Assets).
		public static string dataPath => Path.GetDirectoryName(Resources.Root);
		public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
		public static SystemLanguage systemLanguage => SystemLanguage.Chinese;
		public static bool isPlaying => true;
		// A setting (environment variable), else its default.
		internal static string Setting(string name, string fallback) { string v = Environment.GetEnvironmentVariable(name); return string.IsNullOrEmpty(v) ? fallback : v; }

		public static void RegisterLogCallback(LogCallback handler) => s_logCallback = handler;
		internal static void Engine_Log(string condition, string stackTrace, LogType type)
		{
			var h = s_logCallback;
			if (h == null) return;
			s_logCallback = null; // a handler that logs does not loop
			try { h(condition, stackTrace, type); } finally { if (s_logCallback == null) s_logCallback = h; }
		}
		internal static void Engine_Reset() => s_logCallback = null;

		// No screen is drawn: the shot is an empty file where Unity would write it.
		public static void CaptureScreenshot(string filename)
		{
			string p = Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename);
			Directory.CreateDirectory(Path.GetDirectoryName(p));
			File.WriteAllBytes(p, new byte[0]);
			Debug.Log("[Application] CaptureScreenshot " + p);
		}
		public static void OpenURL(string url) => Debug.Log("[Application] OpenURL " + url);
		public static void Quit() { Debug.Log("[Application] Quit"); Engine.QuitRequested = true; }
	}

	// Messages go to the console (standard error, keeping standard output for the host's screen) and to the log callback.
	public static class Debug
	{
		public static void Log(object message) => Write(message, LogType.Log);
		public static void LogWarning(object message) => Write(message, LogType.Warning);
		public static void LogWarning(object message, Object context) => Write(message, LogType.Warning);
		public static void LogError(object message) => Write(message, LogType.Error);
		public static void LogException(Exception e) => Write(e.GetType().FullName + ": " + e.Message, LogType.Exception, e.StackTrace);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

		static void Write(object message, LogType type, string stack = null)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.Error.WriteLine(type == LogType.Log ? text : type + ": " + text + (stack != null ? "\n" + stack : ""));
			Application.Engine_Log(text, stack ?? "", type);
		}
	}
}
