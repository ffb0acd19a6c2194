// Stand-in of the Unity engine: the immediate-mode GUI (GUI, GUISkin, GUIStyle, GUIContent).
// Nothing is drawn: buttons are never pressed, text and scroll positions come back unchanged,
// and sizes are measured at 8 by 20 pixels a character.
namespace UnityEngine
{
	public static class GUI
	{
		public static bool enabled { get; set; } = true;
		public static GUISkin skin { get; } = new GUISkin();

		public static bool Button(Rect position, string text) { return false; }
		public static string TextArea(Rect position, string text) { return text; }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
		public static void EndScrollView() { }
	}

	public class GUIContent
	{
		public string text;

		public GUIContent(string text) { this.text = text; }
	}

	public class GUISkin : Object
	{
		public GUIStyle GetStyle(string styleName) { return new GUIStyle { name = styleName }; }
	}

	public class GUIStyle
	{
		public string name = "";

		public Vector2 CalcSize(GUIContent content)
		{
			return new Vector2((content.text ?? "").Length * 8f, 20f);
		}
	}
}
