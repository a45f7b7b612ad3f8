// Stand-in for UnityEngine.GUI / GUILayout / GUILayoutOption / GUIText / Gizmos: immediate-mode GUI draws nothing; its text field and buttons take what the host types and presses (Unity engine is not available here).
namespace UnityEngine
{
	public static class GUI
	{
		// Fed by the host: text typed into the next TextField drawn, the caption of the Button to press.
		public static string Engine_Typed, Engine_Pressed;
		public static bool Button(Rect position, string text) { if (text != Engine_Pressed) return false; Engine_Pressed = null; return true; }
		public static string TextField(Rect position, string text) { string t = Engine_Typed ?? text; Engine_Typed = null; return t; }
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
