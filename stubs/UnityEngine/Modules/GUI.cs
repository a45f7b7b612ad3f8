// Stand-in for UnityEngine.GUI / GUILayout / GUILayoutOption / GUIText / Gizmos: immediate-mode GUI and gizmos draw nothing, so no button is ever pressed (Unity engine is not available here).
namespace UnityEngine
{
	public static class GUI
	{
		public static bool Button(Rect position, string text) => false;
		public static string TextField(Rect position, string text) => text;
	}

	public class GUILayoutOption { internal GUILayoutOption() { } }

	public static class GUILayout
	{
		public static GUILayoutOption Width(float w) => new GUILayoutOption();
		public static GUILayoutOption Height(float h) => new GUILayoutOption();
		public static bool Button(string text, params GUILayoutOption[] options) => false;
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Vector2 pixelOffset;
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
	}
}
