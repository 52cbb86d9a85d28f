// Stand-in for the engine's GUIStyle (UnityEngine): how a control looks (backgrounds, offsets,
// font size, alignment, fixed sizes). Text is measured with a plain fixed-width font.
using System;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight
	}

	public enum TextClipping
	{
		Overflow, Clip
	}

	public enum FontStyle
	{
		Normal, Bold, Italic, BoldAndItalic
	}

	public enum ImagePosition
	{
		ImageLeft, ImageAbove, ImageOnly, TextOnly
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	[Serializable]
	public sealed class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public GUIStyleState focused = new GUIStyleState();
		public GUIStyleState onNormal = new GUIStyleState();
		public GUIStyleState onHover = new GUIStyleState();
		public GUIStyleState onActive = new GUIStyleState();
		public GUIStyleState onFocused = new GUIStyleState();
		public RectOffset border = new RectOffset();
		public RectOffset margin = new RectOffset();
		public RectOffset padding = new RectOffset();
		public RectOffset overflow = new RectOffset();
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool wordWrap;
		public TextClipping clipping;
		public ImagePosition imagePosition;
		public Vector2 contentOffset;
		public float fixedWidth;
		public float fixedHeight;
		public bool stretchWidth = true;
		public bool stretchHeight;

		private static GUIStyle s_None = new GUIStyle();

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			GUIStyle copy = (GUIStyle)Engine.CloneData(other);
			foreach (System.Reflection.FieldInfo f in typeof(GUIStyle).GetFields())
			{
				if (!f.IsStatic)
				{
					f.SetValue(this, f.GetValue(copy));
				}
			}
		}

		public static GUIStyle none { get { return s_None; } }

		public static implicit operator GUIStyle(string str)
		{
			return GUI.skin.GetStyle(str);
		}

		private float charWidth { get { return (fontSize > 0 ? fontSize : 12) * 0.6f; } }

		public float lineHeight { get { return Mathf.Round((fontSize > 0 ? fontSize : 12) * 1.3f); } }

		public Vector2 CalcSize(GUIContent content)
		{
			string[] lines = (content.text ?? "").Split('\n');
			int longest = 0;
			foreach (string line in lines)
			{
				longest = Math.Max(longest, line.Length);
			}
			Vector2 size = new Vector2(longest * charWidth, content.text != "" ? lines.Length * lineHeight : 0f);
			if (content.image != null)
			{
				size.x += content.image.width;
				size.y = Mathf.Max(size.y, content.image.height);
			}
			size.x = fixedWidth > 0f ? fixedWidth : size.x + padding.horizontal;
			size.y = fixedHeight > 0f ? fixedHeight : size.y + padding.vertical;
			return size;
		}

		public float CalcHeight(GUIContent content, float width)
		{
			if (fixedHeight > 0f)
			{
				return fixedHeight;
			}
			int perLine = Math.Max(1, (int)((width - padding.horizontal) / charWidth));
			int lines = 0;
			foreach (string line in (content.text ?? "").Split('\n'))
			{
				lines += wordWrap ? Math.Max(1, (line.Length + perLine - 1) / perLine) : 1;
			}
			return lines * lineHeight + padding.vertical;
		}

		public void Draw(Rect position, GUIContent content, int controlID)
		{
			GUI.Record(name, position, content, null);
		}
	}
}
