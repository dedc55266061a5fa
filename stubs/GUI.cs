// Stand-in for UnityEngine's immediate-mode GUI (GUI, GUILayout, GUISkin, GUIStyle): it records
// the controls that OnGUI draws in a frame, and a button answers true in the frame in which the
// host clicks it. Nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public int fontSize;
		public bool wordWrap;
		public float fixedWidth;
		public float fixedHeight;
		public GUIStyleState normal = new GUIStyleState();

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			name = other.name;
			fontSize = other.fontSize;
			wordWrap = other.wordWrap;
			fixedWidth = other.fixedWidth;
			fixedHeight = other.fixedHeight;
			normal.textColor = other.normal.textColor;
		}
	}

	public class GUISkin : ScriptableObject
	{
		public GUIStyle label { get; set; } = new GUIStyle { name = "label" };
		public GUIStyle button { get; set; } = new GUIStyle { name = "button" };
		public GUIStyle window { get; set; } = new GUIStyle { name = "window" };
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		/// <summary>What this frame's OnGUI drew, one line a control.</summary>
		internal static List<string> drawn = new List<string>();
		/// <summary>The text or name of the button the host clicks next.</summary>
		internal static string click;
		internal static string indent = string.Empty;
		private static float groupWidth = float.MaxValue;
		private static GUISkin currentSkin = new GUISkin();

		public static GUISkin skin
		{
			get { return currentSkin; }
			set { currentSkin = value ?? new GUISkin(); }
		}

		public static Color color { get; set; } = Color.white;

		internal static void Draw(string kind, string text, Color textColor)
		{
			drawn.Add(indent + kind + ": " + text.Replace("\r\n", " ").Replace("\n", " ") + (textColor == Color.white ? string.Empty : " (" + ColorName(textColor) + ")"));
		}

		internal static string ColorName(Color c)
		{
			return c == Color.green ? "green" : c == Color.red ? "red" : c == Color.yellow ? "yellow"
				: c == Color.grey ? "grey" : c == Color.black ? "black" : c == Color.white ? "white" : c.ToString();
		}

		internal static bool Clicked(string text)
		{
			if (click == null || click != text)
				return false;
			click = null;
			return true;
		}

		public static void Label(Rect position, string text)
		{
			Draw("label", text, skin.label.normal.textColor);
		}

		public static void Label(Rect position, Texture image)
		{
			Draw("label", "[" + (image ? image.name : string.Empty) + "]", Color.white);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			string label = text == string.Empty ? style.name : text;
			Draw("button", label, style.normal.textColor);
			return Clicked(label);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			float shown = Mathf.Clamp(groupWidth - position.x, 0f, position.width);
			drawn.Add(indent + "texture: " + (image ? image.name : string.Empty) + " " + Mathf.RoundToInt(shown) + "px wide");
		}

		public static void BeginGroup(Rect position)
		{
			groupWidth = position.width;
		}

		public static void EndGroup()
		{
			groupWidth = float.MaxValue;
		}

		public static Rect ModalWindow(int id, Rect clientRect, WindowFunction func, string text)
		{
			drawn.Add(indent + "window: " + text);
			indent += "  ";
			func(id);
			indent = indent.Substring(2);
			return clientRect;
		}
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
		public static void Space(float pixels) { }

		public static void Label(string text)
		{
			GUI.Draw("label", text, GUI.skin.label.normal.textColor);
		}

		public static void TextArea(string text)
		{
			GUI.Draw("textarea", text, Color.white);
		}

		public static bool Button(string text)
		{
			GUI.Draw("button", text, GUI.skin.button.normal.textColor);
			return GUI.Clicked(text);
		}

		public static bool Button(Texture image, GUIStyle style)
		{
			string label = image ? image.name : style.name;
			GUI.Draw("button", "[" + label + "]", style.normal.textColor);
			return GUI.Clicked(label);
		}
	}
}
