/*
 * Stand-in for the game engine's immediate GUI: GUI, GUILayout, GUISkin, GUIStyle and GUIText.
 * Each frame records what was drawn (text, rect, style). A GUI.Button is true in the frame the
 * pointer is released inside it after being pressed inside it, and only the first button in the
 * frame's drawing order that holds the click gets it.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public bool wordWrap;

		public GUIStyle(string name) { this.name = name; }

		//A string stands for the current skin's style of that name.
		public static implicit operator GUIStyle(string styleName)
		{
			return GUI.skin.FindStyle(styleName) ?? new GUIStyle(styleName);
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle("box");
		public GUIStyle button = new GUIStyle("button");
		public GUIStyle label = new GUIStyle("label");
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle FindStyle(string styleName)
		{
			foreach (GUIStyle s in customStyles) {
				if (s.name == styleName) {
					return s;
				}
			}
			return null;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public Vector2 pixelOffset;
		public int fontSize;
	}

	public class GUILayoutOption { }

	public static class GUI
	{
		public class Drawn
		{
			public string kind, text, style;
			public Rect rect;

			public override string ToString() { return kind + " \"" + text + "\" " + rect + " " + style; }
		}

		internal static GUISkin defaultSkin = new GUISkin();
		internal static MonoBehaviour current;
		static bool clickTaken;
		static Vector2 pressedAt;
		static List<Drawn> drawing = new List<Drawn>();
		//What the last frame drew.
		public static List<Drawn> lastFrame = new List<Drawn>();
		public static GUISkin skin = defaultSkin;

		public static int depth
		{
			set {
				if (current != null) {
					current.guiDepth = value;
				}
			}
		}

		internal static void BeginFrame()
		{
			lastFrame = drawing = new List<Drawn>();
			clickTaken = false;
			if (Input.GetButtonDown("Fire1")) {
				pressedAt = Pointer;
			}
		}

		//The pointer in GUI space: pixels from the top-left.
		static Vector2 Pointer
		{
			get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); }
		}

		internal static void Record(string kind, Rect position, string text, GUIStyle style)
		{
			drawing.Add(new Drawn { kind = kind, rect = position, text = text, style = style.name });
		}

		public static bool Button(Rect position, string text) { return Button(position, text, skin.button); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("Button", position, text, style);
			if (!clickTaken && Input.GetButtonUp("Fire1") && position.Contains(Pointer) && position.Contains(pressedAt)) {
				clickTaken = true;
				return true;
			}
			return false;
		}

		public static void Label(Rect position, string text) { Record("Label", position, text, skin.label); }
		public static void Box(Rect position, string text) { Record("Box", position, text, skin.box); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", position, text, style); }
	}

	public static class GUILayout
	{
		static Stack<Rect> areas = new Stack<Rect>();

		public static void BeginArea(Rect screenRect) { areas.Push(screenRect); }
		public static void EndArea() { areas.Pop(); }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static void Label(string text) { GUI.Record("Label", areas.Count > 0 ? areas.Peek() : new Rect(), text, GUI.skin.label); }
	}
}
