// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUISkin). Nothing is drawn and there is
// no pointer: layout calls do nothing and no button is ever pressed.
namespace UnityEngine
{
	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		public static GUISkin skin;
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void FlexibleSpace() { }
		public static bool Button(string text) { return false; }
	}
}
