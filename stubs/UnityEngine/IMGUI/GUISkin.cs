// Stand-in for the engine's GUISkin (UnityEngine): the set of styles the GUI draws with, found by
// name (case does not matter). The built-in skin has plain metrics and no textures.
using System;

namespace UnityEngine
{
	public sealed class GUISkin : ScriptableObject
	{
		public GUIStyle box, label, textField, textArea, button, toggle, window;
		public GUIStyle horizontalSlider, horizontalSliderThumb, verticalSlider, verticalSliderThumb;
		public GUIStyle horizontalScrollbar, horizontalScrollbarThumb, verticalScrollbar, verticalScrollbarThumb, scrollView;
		public GUIStyle[] customStyles = new GUIStyle[0];
		public Font font;

		private GUIStyle[] builtIn
		{
			get
			{
				return new GUIStyle[] { box, label, textField, textArea, button, toggle, window, horizontalSlider, horizontalSliderThumb, verticalSlider, verticalSliderThumb,
					horizontalScrollbar, horizontalScrollbarThumb, verticalScrollbar, verticalScrollbarThumb, scrollView };
			}
		}

		public GUIStyle FindStyle(string styleName)
		{
			foreach (GUIStyle style in builtIn)
			{
				if (style != null && string.Equals(style.name, styleName, StringComparison.OrdinalIgnoreCase))
				{
					return style;
				}
			}
			foreach (GUIStyle style in customStyles)
			{
				if (style != null && string.Equals(style.name, styleName, StringComparison.OrdinalIgnoreCase))
				{
					return style;
				}
			}
			return null;
		}

		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle style = FindStyle(styleName);
			if (style == null)
			{
				Debug.LogWarning("Unable to find style '" + styleName + "' in skin '" + name + "'");
				return GUIStyle.none;
			}
			return style;
		}

		private static GUIStyle Style(string name, float fixedWidth, float fixedHeight, int pad, TextAnchor alignment)
		{
			GUIStyle style = new GUIStyle();
			style.name = name;
			style.fixedWidth = fixedWidth;
			style.fixedHeight = fixedHeight;
			style.padding = new RectOffset(pad, pad, pad / 2, pad / 2);
			style.border = new RectOffset(pad, pad, pad, pad);
			style.alignment = alignment;
			return style;
		}

		// The engine's built-in skin.
		internal static GUISkin CreateBuiltIn()
		{
			int pad = 6;
			float bar = 15f, slider = 12f, thumb = 10f;
			GUISkin skin = new GUISkin();
			skin.name = "BuiltIn";
			skin.box = Style("box", 0f, 0f, pad, TextAnchor.UpperCenter);
			skin.label = Style("label", 0f, 0f, 2, TextAnchor.UpperLeft);
			skin.textField = Style("textfield", 0f, 0f, 4, TextAnchor.UpperLeft);
			skin.textArea = Style("textarea", 0f, 0f, 4, TextAnchor.UpperLeft);
			skin.textArea.wordWrap = true;
			skin.button = Style("button", 0f, 0f, pad, TextAnchor.MiddleCenter);
			skin.toggle = Style("toggle", 0f, 0f, pad, TextAnchor.UpperLeft);
			skin.window = Style("window", 0f, 0f, pad, TextAnchor.UpperCenter);
			skin.window.border.top = 18;
			skin.horizontalSlider = Style("horizontalslider", 0f, slider, 0, TextAnchor.UpperLeft);
			skin.horizontalSliderThumb = Style("horizontalsliderthumb", thumb, slider, 0, TextAnchor.UpperLeft);
			skin.verticalSlider = Style("verticalslider", slider, 0f, 0, TextAnchor.UpperLeft);
			skin.verticalSliderThumb = Style("verticalsliderthumb", slider, thumb, 0, TextAnchor.UpperLeft);
			skin.horizontalScrollbar = Style("horizontalscrollbar", 0f, bar, 0, TextAnchor.UpperLeft);
			skin.horizontalScrollbarThumb = Style("horizontalscrollbarthumb", 0f, bar, 0, TextAnchor.UpperLeft);
			skin.verticalScrollbar = Style("verticalscrollbar", bar, 0f, 0, TextAnchor.UpperLeft);
			skin.verticalScrollbarThumb = Style("verticalscrollbarthumb", bar, 0f, 0, TextAnchor.UpperLeft);
			skin.scrollView = Style("scrollview", 0f, 0f, 0, TextAnchor.UpperLeft);
			return skin;
		}
	}
}
