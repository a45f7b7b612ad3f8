// Stand-in for UnityEngine.SystemInfo, and the namespaces UnityEngine.UI / UnityEngine.Sprites that the game only imports (Unity engine is not available here).
using System;
using System.IO;

namespace UnityEngine
{
	public static class SystemInfo
	{
		static string id, idFolder;
		// one id per data folder, made on first use and kept in a file there
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (id != null && idFolder == Application.persistentDataPath) return id;
				idFolder = Application.persistentDataPath;
				string f = Path.Combine(idFolder, "device_id");
				id = File.Exists(f) ? File.ReadAllText(f).Trim() : "";
				if (id.Length == 0) { id = Guid.NewGuid().ToString("N"); Directory.CreateDirectory(Application.persistentDataPath); File.WriteAllText(f, id); }
				return id;
			}
		}
	}
}

namespace UnityEngine.UI { internal class Placeholder { } }
namespace UnityEngine.Sprites { internal class Placeholder { } }
