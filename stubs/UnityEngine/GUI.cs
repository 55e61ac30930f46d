// Stand-in for the Unity engine: IMGUI records what each OnGUI pass draws instead of rendering it,
// and GUI.Button answers the click that the host delivers for the pass. Textures, skins and fonts
// are blank placeholders.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Font : Object { }

	public class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public float fixedWidth;
		public float fixedHeight;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIContent
	{
		public static GUIContent none = new GUIContent();
	}

	/// <summary>A placeholder skin: FindStyle gives a style of that name; customStyles has entries.</summary>
	public class GUISkin : Object
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
		public GUIStyle[] customStyles = { new GUIStyle { name = "custom0" }, new GUIStyle { name = "custom1" }, new GUIStyle { name = "custom2" } };

		public GUIStyle FindStyle(string styleName)
		{
			GUIStyle s;
			if (!styles.TryGetValue(styleName, out s)) styles[styleName] = s = new GUIStyle { name = styleName };
			return s;
		}
	}

	/// <summary>One thing drawn in an OnGUI pass.</summary>
	public class GUIElement
	{
		public string kind;
		public Rect rect;
		public string text = "";
		public string style = "";
		public string texture = "";

		public override string ToString()
		{
			string s = kind + " " + rect;
			if (text != "") s += " \"" + text + "\"";
			if (style != "") s += " style=" + style;
			if (texture != "") s += " texture=" + texture;
			return s;
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		/// <summary>What the last complete OnGUI pass drew, in order.</summary>
		public static readonly List<GUIElement> lastPass = new List<GUIElement>();
		static List<GUIElement> pass = new List<GUIElement>();
		internal static Vector2? click;
		static bool clickUsed;

		internal static void BeginPass() { pass = new List<GUIElement>(); clickUsed = false; }
		internal static void EndPass() { lastPass.Clear(); lastPass.AddRange(pass); }

		static void Add(string kind, Rect rect, string text, GUIStyle style, Texture texture)
		{
			if (texture == null && style != null) texture = style.normal.background;
			pass.Add(new GUIElement { kind = kind, rect = rect, text = text ?? "", style = style != null ? style.name : "", texture = texture != null ? texture.name : "" });
		}

		public static void Label(Rect position, string text) { Add("label", position, text, null, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Add("label", position, text, style, null); }
		public static void Label(Rect position, Texture image) { Add("label", position, "", null, image); }
		public static void Box(Rect position, GUIContent content, GUIStyle style) { Add("box", position, "", style, null); }
		public static void DrawTexture(Rect position, Texture image) { Add("texture", position, "", null, image); }

		/// <summary>True in the pass whose click lies in the rectangle; the first such button takes the click.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Add("button", position, text, style, null);
			if (clickUsed || click == null || !position.Contains(click.Value)) return false;
			clickUsed = true;
			return true;
		}
	}

	public static class GUIUtility
	{
		/// <summary>Nothing is rendered, so the rotation of the GUI matrix has no effect.</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}
}
