// Stand-in for the engine's GUI Event (UnityEngine): the input or repaint event OnGUI is handling.
// Inside a group, scroll view, window or under a GUI.matrix, mousePosition of the current event is
// in that local space, as in the engine.

namespace UnityEngine
{
	public enum EventType
	{
		MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5,
		ScrollWheel = 6, Repaint = 7, Layout = 8, Ignore = 11, Used = 12,
		mouseDown = 0, mouseUp = 1, mouseDrag = 3, repaint = 7
	}

	public enum FocusType
	{
		Native, Keyboard, Passive
	}

	public sealed class Event
	{
		internal static Event s_Current;
		private Vector2 m_MousePosition;

		public EventType type;
		public int button;
		public int clickCount;
		public KeyCode keyCode;
		public char character;

		public static Event current { get { return s_Current; } }

		public Vector2 mousePosition
		{
			get { return this == s_Current ? GUIClip.ToLocal(m_MousePosition, type == EventType.MouseDown) : m_MousePosition; }
			set { m_MousePosition = value; }
		}

		internal Vector2 screenMousePosition { get { return m_MousePosition; } }

		public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseMove || type == EventType.MouseDrag; } }
		public bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }

		public void Use()
		{
			if (type != EventType.Repaint && type != EventType.Layout)
			{
				type = EventType.Used;
			}
		}

		/// <summary>The event type as one control sees it: while another control holds the mouse, or
		/// while the GUI is disabled, input reads as Ignore.</summary>
		public EventType GetTypeForControl(int controlID)
		{
			if ((isMouse || isKey) && !GUI.enabled)
			{
				return EventType.Ignore;
			}
			if (isMouse && GUIUtility.hotControl != 0 && GUIUtility.hotControl != controlID)
			{
				return EventType.Ignore;
			}
			return type;
		}
	}
}
