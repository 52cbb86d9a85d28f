// Stand-in for the engine's Input (UnityEngine): mouse, wheel, buttons and keys as the host fed them
// (see Engine); a press or release shows for the one frame it happened in. The axes "Mouse X" and
// "Mouse Y" are the mouse's move in the frame (a tenth of its pixels), "Mouse ScrollWheel" the
// wheel's. No touch screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Delete, Plus, Minus,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		KeypadPlus, KeypadMinus, KeypadEnter, UpArrow, DownArrow, RightArrow, LeftArrow,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt
	}

	public enum TouchPhase
	{
		Began, Moved, Stationary, Ended, Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public sealed class Input
	{
		internal static Vector3 s_MousePosition;
		internal static bool[] s_Buttons = new bool[3];
		internal static bool[] s_ButtonsDown = new bool[3];
		internal static bool[] s_ButtonsUp = new bool[3];
		internal static HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> s_KeysUp = new HashSet<KeyCode>();
		internal static string s_InputString = "";
		internal static Vector3 s_FrameStartMouse;
		internal static float s_Scroll;

		internal static void BeginFrame()
		{
			s_FrameStartMouse = s_MousePosition;
			s_Scroll = 0f;
			Array.Clear(s_ButtonsDown, 0, 3);
			Array.Clear(s_ButtonsUp, 0, 3);
			s_KeysDown.Clear();
			s_KeysUp.Clear();
			s_InputString = "";
		}

		public static Vector3 mousePosition { get { return s_MousePosition; } }
		public static string inputString { get { return s_InputString; } }
		public static bool anyKey { get { return s_Keys.Count > 0 || Array.IndexOf(s_Buttons, true) >= 0; } }
		public static bool anyKeyDown { get { return s_KeysDown.Count > 0 || s_InputString.Length > 0 || Array.IndexOf(s_ButtonsDown, true) >= 0; } }
		public static int touchCount { get { return 0; } }

		public static bool GetMouseButton(int button) { return s_Buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return s_ButtonsDown[button]; }
		public static bool GetMouseButtonUp(int button) { return s_ButtonsUp[button]; }
		public static bool GetKey(KeyCode key) { return s_Keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_KeysUp.Contains(key); }

		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				case "Mouse X":
					return (s_MousePosition.x - s_FrameStartMouse.x) * 0.1f;
				case "Mouse Y":
					return (s_MousePosition.y - s_FrameStartMouse.y) * 0.1f;
				case "Mouse ScrollWheel":
					return s_Scroll;
				default:
					throw new ArgumentException("Input Axis " + axisName + " is not setup.");
			}
		}

		public static Touch GetTouch(int index)
		{
			throw new ArgumentException("Index out of bounds.");
		}
	}
}
