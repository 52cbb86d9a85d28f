// Stand-in for the engine's immediate-mode GUI (UnityEngine). Controls work as in the engine: a
// press inside a control makes it the hot control, and a button or toggle is clicked when the
// release follows inside it; text fields take the keyboard focus when pressed and edit on key
// events; sliders follow the mouse while held. On repaint every visible control is recorded
// (see Engine.DrawnControls) instead of being drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUI
	{
		public delegate void WindowFunction(int id);

		private sealed class WindowEntry
		{
			public int id;
			public Rect rect;
			public WindowFunction func;
			public GUIContent content;
			public GUIStyle style;
			public Matrix4x4 matrix;
			public Color color;
		}

		private static GUISkin s_BuiltInSkin;
		private static GUISkin s_Skin;
		private static MonoBehaviour s_Owner;
		private static int s_Slots;
		private static int s_NextId;
		private static string s_NextControlName;
		private static string s_FocusName;
		private static Dictionary<string, int> s_ControlNames = new Dictionary<string, int>();
		private static List<WindowEntry> s_Windows = new List<WindowEntry>();
		private static Dictionary<MonoBehaviour, List<Rect>> s_WindowRects = new Dictionary<MonoBehaviour, List<Rect>>();
		private static EventType s_MaskedType;
		internal static List<DrawnControl> s_Drawn;

		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;
		public static Color contentColor = Color.white;
		public static bool enabled = true;
		public static bool changed;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static GUISkin skin
		{
			get
			{
				if (s_BuiltInSkin == null)
				{
					s_BuiltInSkin = GUISkin.CreateBuiltIn();
				}
				return s_Skin ?? s_BuiltInSkin;
			}
			set { s_Skin = value; }
		}

		public static int depth
		{
			get { return s_Owner != null ? s_Owner.m_GuiDepth : 0; }
			set
			{
				if (s_Owner != null)
				{
					s_Owner.m_GuiDepth = value;
				}
			}
		}

		#region OnGUI calls

		internal static void Begin(MonoBehaviour owner, Event e)
		{
			if (owner.m_GuiSlot == 0)
			{
				owner.m_GuiSlot = ++s_Slots;
			}
			s_Owner = owner;
			s_NextId = owner.m_GuiSlot << 16;
			s_Skin = null;
			color = backgroundColor = contentColor = Color.white;
			enabled = true;
			changed = false;
			matrix = Matrix4x4.identity;
			GUIClip.Reset();
			s_Windows.Clear();
			Event.s_Current = e;
			s_MaskedType = EventType.Ignore;
			List<Rect> windows;
			if (e.type == EventType.MouseDown && s_WindowRects.TryGetValue(owner, out windows) && windows.Exists(r => r.Contains(e.screenMousePosition)))
			{
				s_MaskedType = e.type;
				e.type = EventType.Ignore;
			}
		}

		// Windows are drawn after the rest of the owner's GUI, and a press on a window reaches only it.
		internal static void End(MonoBehaviour owner)
		{
			Event e = Event.s_Current;
			if (s_MaskedType != EventType.Ignore && e.type == EventType.Ignore)
			{
				e.type = s_MaskedType;
			}
			List<Rect> rects = new List<Rect>();
			foreach (WindowEntry w in s_Windows.ToArray())
			{
				GUIClip.Reset();
				matrix = w.matrix;
				color = w.color;
				Record("Window", w.rect, w.content, null);
				Rect screen;
				if (GUIClip.ToScreen(w.rect, out screen))
				{
					rects.Add(screen);
				}
				GUIClip.Push(w.rect, Vector2.zero);
				w.func(w.id);
				GUIClip.Pop();
			}
			s_Windows.Clear();
			if (rects.Count > 0)
			{
				s_WindowRects[owner] = rects;
			}
			else
			{
				s_WindowRects.Remove(owner);
			}
			s_Owner = null;
		}

		internal static int NextControlID()
		{
			int id = ++s_NextId;
			if (s_NextControlName != null)
			{
				s_ControlNames[s_NextControlName] = id;
				if (s_FocusName == s_NextControlName)
				{
					GUIUtility.keyboardControl = id;
					s_FocusName = null;
				}
				s_NextControlName = null;
			}
			return id;
		}

		internal static void Record(string kind, Rect position, GUIContent content, string value)
		{
			Rect screen;
			if (s_Drawn == null || Event.s_Current == null || Event.s_Current.type != EventType.Repaint || color.a <= 0f || !GUIClip.ToScreen(position, out screen))
			{
				return;
			}
			string text = content != null ? content.text : "";
			string image = content != null && content.image != null ? content.image.name : null;
			s_Drawn.Add(new DrawnControl(kind, screen, text, image, value, enabled));
		}

		#endregion

		#region Labels, boxes and textures

		public static void Label(Rect position, string text) { Label(position, new GUIContent(text), skin.label); }
		public static void Label(Rect position, GUIContent content) { Label(position, content, skin.label); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, new GUIContent(text), style); }

		public static void Label(Rect position, GUIContent content, GUIStyle style)
		{
			Record("Label", position, content, null);
		}

		public static void Box(Rect position, string text) { Box(position, new GUIContent(text), skin.box); }
		public static void Box(Rect position, string text, GUIStyle style) { Box(position, new GUIContent(text), style); }

		public static void Box(Rect position, GUIContent content, GUIStyle style)
		{
			Record("Box", position, content, null);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			DrawTexture(position, image, ScaleMode.StretchToFill, true, 0f);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			DrawTexture(position, image, scaleMode, true, 0f);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
		{
			DrawTexture(position, image, scaleMode, alphaBlend, 0f);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			if (image != null)
			{
				Record("Texture", position, new GUIContent(image), null);
			}
		}

		#endregion

		#region Buttons and toggles

		private static bool DoButton(Rect position, int id)
		{
			Event e = Event.current;
			switch (e.GetTypeForControl(id))
			{
				case EventType.MouseDown:
					if (position.Contains(e.mousePosition))
					{
						GUIUtility.hotControl = id;
						e.Use();
					}
					break;
				case EventType.MouseDrag:
					if (GUIUtility.hotControl == id)
					{
						e.Use();
					}
					break;
				case EventType.MouseUp:
					if (GUIUtility.hotControl == id)
					{
						GUIUtility.hotControl = 0;
						e.Use();
						if (position.Contains(e.mousePosition))
						{
							changed = true;
							return true;
						}
					}
					break;
			}
			return false;
		}

		public static bool Button(Rect position, string text) { return Button(position, new GUIContent(text), skin.button); }
		public static bool Button(Rect position, GUIContent content) { return Button(position, content, skin.button); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, new GUIContent(text), style); }

		public static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			bool clicked = DoButton(position, GUIUtility.GetControlID(FocusType.Native));
			Record("Button", position, content, null);
			return clicked;
		}

		public static bool Toggle(Rect position, bool value, string text) { return Toggle(position, value, new GUIContent(text), skin.toggle); }
		public static bool Toggle(Rect position, bool value, GUIContent content) { return Toggle(position, value, content, skin.toggle); }
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return Toggle(position, value, new GUIContent(text), style); }

		public static bool Toggle(Rect position, bool value, GUIContent content, GUIStyle style)
		{
			if (DoButton(position, GUIUtility.GetControlID(FocusType.Native)))
			{
				value = !value;
			}
			Record("Toggle", position, content, value ? "on" : "off");
			return value;
		}

		#endregion

		#region Text fields

		private static string DoTextField(Rect position, string text, int maxLength, bool multiline, char maskChar, string kind)
		{
			int id = GUIUtility.GetControlID(FocusType.Keyboard);
			Event e = Event.current;
			text = text ?? "";
			switch (e.GetTypeForControl(id))
			{
				case EventType.MouseDown:
					if (position.Contains(e.mousePosition))
					{
						GUIUtility.hotControl = id;
						GUIUtility.keyboardControl = id;
						e.Use();
					}
					break;
				case EventType.MouseUp:
					if (GUIUtility.hotControl == id)
					{
						GUIUtility.hotControl = 0;
						e.Use();
					}
					break;
				case EventType.KeyDown:
					if (GUIUtility.keyboardControl != id)
					{
						break;
					}
					char c = e.character == '\r' ? '\n' : e.character;
					if (e.keyCode == KeyCode.Backspace)
					{
						if (text.Length > 0)
						{
							text = text.Substring(0, text.Length - 1);
							changed = true;
						}
						e.Use();
					}
					else if (c != 0 && (!char.IsControl(c) || (c == '\n' && multiline)))
					{
						if (maxLength <= 0 || text.Length < maxLength)
						{
							text += c;
							changed = true;
						}
						e.Use();
					}
					break;
			}
			string shown = maskChar != 0 ? new string(maskChar, text.Length) : text;
			Record(kind, position, new GUIContent(shown), GUIUtility.keyboardControl == id ? "focused" : null);
			return text;
		}

		public static string TextField(Rect position, string text) { return DoTextField(position, text, -1, false, (char)0, "TextField"); }
		public static string TextField(Rect position, string text, GUIStyle style) { return DoTextField(position, text, -1, false, (char)0, "TextField"); }
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return DoTextField(position, text, maxLength, false, (char)0, "TextField"); }
		public static string TextArea(Rect position, string text, GUIStyle style) { return DoTextField(position, text, -1, true, (char)0, "TextArea"); }
		public static string TextArea(Rect position, string text, int maxLength, GUIStyle style) { return DoTextField(position, text, maxLength, true, (char)0, "TextArea"); }
		public static string PasswordField(Rect position, string password, char maskChar, GUIStyle style) { return DoTextField(position, password, -1, false, maskChar, "PasswordField"); }
		public static string PasswordField(Rect position, string password, char maskChar, int maxLength, GUIStyle style) { return DoTextField(position, password, maxLength, false, maskChar, "PasswordField"); }

		public static void SetNextControlName(string name)
		{
			s_NextControlName = name;
		}

		public static void FocusControl(string name)
		{
			int id;
			if (s_ControlNames.TryGetValue(name, out id))
			{
				GUIUtility.keyboardControl = id;
				s_FocusName = null;
			}
			else
			{
				GUIUtility.keyboardControl = 0;
				s_FocusName = name;
			}
		}

		public static string GetNameOfFocusedControl()
		{
			foreach (KeyValuePair<string, int> pair in s_ControlNames)
			{
				if (pair.Value == GUIUtility.keyboardControl && GUIUtility.keyboardControl != 0)
				{
					return pair.Key;
				}
			}
			return "";
		}

		#endregion

		#region Sliders and scroll bars

		// A slider whose value runs from start to end along the track; the thumb follows the mouse.
		private static float DoSlider(Rect position, float value, float start, float end, float thumb, bool horizontal, string kind)
		{
			int id = GUIUtility.GetControlID(FocusType.Native);
			Event e = Event.current;
			EventType type = e.GetTypeForControl(id);
			if ((type == EventType.MouseDown && position.Contains(e.mousePosition)) || (type == EventType.MouseDrag && GUIUtility.hotControl == id))
			{
				GUIUtility.hotControl = id;
				float length = (horizontal ? position.width : position.height) - thumb;
				float along = (horizontal ? e.mousePosition.x - position.x : e.mousePosition.y - position.y) - thumb * 0.5f;
				float newValue = start + (end - start) * (length > 0f ? Mathf.Clamp01(along / length) : 0f);
				if (newValue != value)
				{
					value = newValue;
					changed = true;
				}
				e.Use();
			}
			else if (type == EventType.MouseUp && GUIUtility.hotControl == id)
			{
				GUIUtility.hotControl = 0;
				e.Use();
			}
			value = Mathf.Clamp(value, Mathf.Min(start, end), Mathf.Max(start, end));
			Record(kind, position, null, value.ToString("0.###"));
			return value;
		}

		private static float ThumbSize(GUIStyle thumb, bool horizontal)
		{
			float size = horizontal ? thumb.fixedWidth : thumb.fixedHeight;
			return size > 0f ? size : 10f;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			return HorizontalSlider(position, value, leftValue, rightValue, skin.horizontalSlider, skin.horizontalSliderThumb);
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			return DoSlider(position, value, leftValue, rightValue, ThumbSize(thumb, true), true, "HorizontalSlider");
		}

		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
		{
			return VerticalSlider(position, value, topValue, bottomValue, skin.verticalSlider, skin.verticalSliderThumb);
		}

		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue, GUIStyle slider, GUIStyle thumb)
		{
			return DoSlider(position, value, topValue, bottomValue, ThumbSize(thumb, false), false, "VerticalSlider");
		}

		private static float Scrollbar(Rect position, float value, float size, float total, bool horizontal)
		{
			float length = horizontal ? position.width : position.height;
			if (length <= 0f)
			{
				return value;
			}
			float thumb = Mathf.Max(10f, length * size / total);
			return DoSlider(position, value, 0f, total - size, thumb, horizontal, horizontal ? "HorizontalScrollbar" : "VerticalScrollbar");
		}

		#endregion

		#region Groups, scroll views and windows

		public static void BeginGroup(Rect position)
		{
			GUIClip.Push(position, Vector2.zero);
		}

		public static void EndGroup()
		{
			GUIClip.Pop();
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			return BeginScrollView(position, scrollPosition, viewRect, false, false);
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			bool needV = alwaysShowVertical || viewRect.height > position.height;
			bool needH = alwaysShowHorizontal || viewRect.width > position.width;
			Rect clip = position;
			if (needV)
			{
				clip.width -= skin.verticalScrollbar.fixedWidth;
				scrollPosition.y = Scrollbar(new Rect(clip.xMax, clip.y, skin.verticalScrollbar.fixedWidth, clip.height), scrollPosition.y, clip.height, viewRect.height, false);
			}
			if (needH)
			{
				clip.height -= skin.horizontalScrollbar.fixedHeight;
				scrollPosition.x = Scrollbar(new Rect(clip.x, clip.yMax, clip.width, skin.horizontalScrollbar.fixedHeight), scrollPosition.x, clip.width, viewRect.width, true);
			}
			scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0f, Mathf.Max(0f, viewRect.width - clip.width));
			scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0f, Mathf.Max(0f, viewRect.height - clip.height));
			GUIClip.Push(clip, new Vector2(-scrollPosition.x - viewRect.x, -scrollPosition.y - viewRect.y));
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			GUIClip.Pop();
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			return Window(id, clientRect, func, new GUIContent(text), style);
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content, GUIStyle style)
		{
			s_Windows.RemoveAll(w => w.id == id);
			WindowEntry window = new WindowEntry();
			window.id = id;
			window.rect = clientRect;
			window.func = func;
			window.content = content;
			window.style = style;
			window.matrix = matrix;
			window.color = color;
			s_Windows.Add(window);
			return clientRect;
		}

		public static void BringWindowToFront(int windowID)
		{
			WindowEntry window = s_Windows.Find(w => w.id == windowID);
			if (window != null)
			{
				s_Windows.Remove(window);
				s_Windows.Add(window);
			}
		}

		public static void FocusWindow(int windowID)
		{
		}

		#endregion
	}
}
