// Stand-in for the engine's player loop (UnityEngine). The host drives it through this small API:
// Frame / Run advance the game, MoveMouse / PressMouse / ReleaseMouse / ScrollMouse / PressKey /
// HoldKey / ReleaseKey / TypeText feed input (screen coordinates from the top left, as GUI rects)
// and Idle lets frames pass between the input fed before and after it, DrawnControls lists
// every GUI control drawn in the last frame, QuitRequested and Shutdown end the game; scenes and
// assets are registered as Engine.Scenes says.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		private enum InputKind
		{
			Move, Press, Release, Scroll, KeyDown, KeyUp, Text, Idle
		}

		private sealed class InputItem
		{
			public InputKind kind;
			public Vector2 position;
			public int button;
			public KeyCode key;
			public string text;
		}

		/// <summary>Length of one frame in seconds (the steady frame rate).</summary>
		public const float frameTime = 1f / 30f;

		private static List<InputItem> inputQueue = new List<InputItem>();
		private static List<Event> frameEvents = new List<Event>();
		private static float fixedTime;
		private static List<DrawnControl> drawnControls = new List<DrawnControl>();

		// A desktop player finds the user's documents folder in place; where this platform has none
		// yet it is made, so that paths the game builds on it are real folders.
		static Engine()
		{
			System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents"));
		}

		/// <summary>The GUI controls drawn in the last frame, back to front.</summary>
		public static IList<DrawnControl> DrawnControls { get { return drawnControls.AsReadOnly(); } }

		/// <summary>Runs frames for the given game seconds (at least one frame).</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / frameTime - 0.001));
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		/// <summary>Runs one frame: Start, FixedUpdate, Update, coroutines and Invoke, LateUpdate,
		/// the GUI events and the repaint, end-of-frame coroutines, pending destruction, then the
		/// scene loads that are due.</summary>
		public static void Frame()
		{
			Time.frameCount++;
			Time.s_RealTime += frameTime;
			Time.s_Time += frameTime * Time.timeScale;
			Input.BeginFrame();
			frameEvents.Clear();
			TakeInput();
			RunStarts();
			while (fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.s_InFixedStep = true;
				SendToAll("FixedUpdate");
				Time.s_InFixedStep = false;
			}
			SendToAll("Update");
			RunInvokes();
			RunCoroutines(false);
			RunStarts();
			SendToAll("LateUpdate");
			RunStarts();
			foreach (Event e in frameEvents)
			{
				DispatchGUI(e);
			}
			List<DrawnControl> drawn = new List<DrawnControl>();
			GUI.s_Drawn = drawn;
			DispatchGUI(NewEvent(EventType.Repaint));
			GUI.s_Drawn = null;
			drawnControls = drawn;
			RunCoroutines(true);
			DestroyPending();
			RunSceneLoads();
		}

		/// <summary>True while fed input waits for the frames that take it.</summary>
		public static bool InputPending { get { return inputQueue.Count > 0; } }

		/// <summary>True once the game has called Application.Quit: the host ends its loop.</summary>
		public static bool QuitRequested { get; private set; }

		internal static void Quit()
		{
			QuitRequested = true;
		}

		/// <summary>Ends the game as the player does on quitting: OnApplicationQuit to every running
		/// script, the last made first (it may still need those made before it), then every object is
		/// destroyed.</summary>
		public static void Shutdown()
		{
			SendToAll("OnApplicationQuit", true);
			foreach (GameObject go in gameObjects.ToArray())
			{
				if (go.transform.parent == null)
				{
					DestroyNow(go);
				}
			}
		}

		public static void MoveMouse(float x, float y)
		{
			InputItem item = new InputItem();
			item.kind = InputKind.Move;
			item.position = new Vector2(x, y);
			inputQueue.Add(item);
		}

		/// <summary>Turns the mouse wheel by the notches (positive away from the user): a notch a
		/// frame, a tenth each, as the engine's wheel axis gives them.</summary>
		public static void ScrollMouse(int notches)
		{
			for (int i = 0; i < Math.Abs(notches); i++)
			{
				InputItem item = new InputItem();
				item.kind = InputKind.Scroll;
				item.position = new Vector2(0f, Math.Sign(notches) * 0.1f);
				inputQueue.Add(item);
				Idle(1);
			}
		}

		public static void PressMouse(int button)
		{
			InputItem item = new InputItem();
			item.kind = InputKind.Press;
			item.button = button;
			inputQueue.Add(item);
		}

		public static void ReleaseMouse(int button)
		{
			InputItem item = new InputItem();
			item.kind = InputKind.Release;
			item.button = button;
			inputQueue.Add(item);
		}

		/// <summary>Presses a key in one frame and releases it in the next.</summary>
		public static void PressKey(KeyCode key)
		{
			HoldKey(key);
			ReleaseKey(key);
		}

		/// <summary>Presses a key and keeps it down until ReleaseKey.</summary>
		public static void HoldKey(KeyCode key)
		{
			InputItem item = new InputItem();
			item.kind = InputKind.KeyDown;
			item.key = key;
			inputQueue.Add(item);
		}

		public static void ReleaseKey(KeyCode key)
		{
			InputItem item = new InputItem();
			item.kind = InputKind.KeyUp;
			item.key = key;
			inputQueue.Add(item);
		}

		/// <summary>Ends the input of a frame: the input fed after it comes frames later, one
		/// frame for each.</summary>
		public static void Idle(int frames)
		{
			for (int i = 0; i < frames; i++)
			{
				InputItem item = new InputItem();
				item.kind = InputKind.Idle;
				inputQueue.Add(item);
			}
		}

		/// <summary>Types text into the control that has the keyboard focus, in one frame.</summary>
		public static void TypeText(string text)
		{
			InputItem item = new InputItem();
			item.kind = InputKind.Text;
			item.text = text;
			inputQueue.Add(item);
		}

		private static Event NewEvent(EventType type)
		{
			Event e = new Event();
			e.type = type;
			e.mousePosition = new Vector2(Input.s_MousePosition.x, Screen.height - Input.s_MousePosition.y);
			return e;
		}

		// Applies queued input up to and including one press, release, key event or idle, so each
		// of these lands in a frame of its own.
		private static void TakeInput()
		{
			while (inputQueue.Count > 0)
			{
				InputItem item = inputQueue[0];
				inputQueue.RemoveAt(0);
				Event e;
				switch (item.kind)
				{
					case InputKind.Move:
						Input.s_MousePosition = new Vector3(item.position.x, Screen.height - item.position.y, 0f);
						if (Array.IndexOf(Input.s_Buttons, true) >= 0)
						{
							frameEvents.Add(NewEvent(EventType.MouseDrag));
						}
						continue;
					case InputKind.Scroll:
						Input.s_Scroll += item.position.y;
						continue;
					case InputKind.Idle:
						return;
					case InputKind.Press:
					case InputKind.Release:
						bool press = item.kind == InputKind.Press;
						Input.s_Buttons[item.button] = press;
						(press ? Input.s_ButtonsDown : Input.s_ButtonsUp)[item.button] = true;
						e = NewEvent(press ? EventType.MouseDown : EventType.MouseUp);
						e.button = item.button;
						e.clickCount = 1;
						frameEvents.Add(e);
						return;
					case InputKind.KeyDown:
					case InputKind.KeyUp:
						bool down = item.kind == InputKind.KeyDown;
						if (down)
						{
							Input.s_Keys.Add(item.key);
						}
						else
						{
							Input.s_Keys.Remove(item.key);
						}
						(down ? Input.s_KeysDown : Input.s_KeysUp).Add(item.key);
						e = NewEvent(down ? EventType.KeyDown : EventType.KeyUp);
						e.keyCode = item.key;
						frameEvents.Add(e);
						return;
					default:
						Input.s_InputString += item.text;
						foreach (char c in item.text)
						{
							e = NewEvent(EventType.KeyDown);
							e.character = c;
							frameEvents.Add(e);
						}
						return;
				}
			}
		}

		private static bool IsRunning(MonoBehaviour mb)
		{
			return !mb.m_Destroyed && mb.m_Started && mb.m_Enabled && mb.gameObject.activeInHierarchy;
		}

		private static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				MonoBehaviour[] waiting = behaviours.Where(mb => !mb.m_Started && mb.m_Awoken && mb.m_Enabled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy).ToArray();
				if (waiting.Length == 0)
				{
					return;
				}
				foreach (MonoBehaviour mb in waiting)
				{
					if (!mb.m_Started && !mb.m_Destroyed)
					{
						mb.m_Started = true;
						object result = Send(mb, "Start");
						if (result is System.Collections.IEnumerator)
						{
							StartCoroutine(mb, (System.Collections.IEnumerator)result);
						}
					}
				}
			}
		}

		private static void SendToAll(string message, bool lastFirst = false)
		{
			foreach (MonoBehaviour mb in lastFirst ? Enumerable.Reverse(behaviours).ToArray() : behaviours.ToArray())
			{
				if (IsRunning(mb))
				{
					MethodInfo method = FindMessage(mb.GetType(), message);
					if (method != null)
					{
						Call(mb, method, null);
					}
				}
			}
		}

		// Calls OnGUI for one event: back to front (higher GUI.depth first) to repaint, front to
		// back for input, so the control on top sees a click first. A press no control took
		// clears the keyboard focus; after a release no control holds the mouse.
		private static void DispatchGUI(Event e)
		{
			List<MonoBehaviour> order = behaviours.Where(mb => IsRunning(mb) && FindMessage(mb.GetType(), "OnGUI") != null).OrderByDescending(mb => mb.m_GuiDepth).ToList();
			if (e.type != EventType.Repaint)
			{
				order.Reverse();
			}
			EventType type = e.type;
			foreach (MonoBehaviour mb in order)
			{
				if (IsRunning(mb))
				{
					GUI.Begin(mb, e);
					Call(mb, FindMessage(mb.GetType(), "OnGUI"), null);
					GUI.End(mb);
				}
			}
			if (type == EventType.MouseDown && e.type == EventType.MouseDown)
			{
				GUIUtility.keyboardControl = 0;
			}
			if (type == EventType.MouseUp)
			{
				GUIUtility.hotControl = 0;
			}
			Event.s_Current = null;
		}
	}
}
