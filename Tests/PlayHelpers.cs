// What the tests that play the game share: the game brought to its main menu the way a player
// gets there (the first start, or "exit to menu"), frames run in real time, clicks on what is drawn
// and on the satellite map, and the game left with no connection or game server behind.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Tests
{
	public static class PlayHelpers
	{
		/// <summary>Brings the game to its main menu.</summary>
		public static void ToMenu()
		{
			// The game runs from the project's root, where its data is.
			Environment.CurrentDirectory = Root;
			SceneRegistry.RegisterAll();
			if (UnitySingleton<GameManager>.Instance == null)
			{
				Application.LoadLevel("Start");
				RunUntil(() => iGUICode_Menu.Instance != null && iGUICode_Menu.Instance.IsInitialized, 20);
				// Any key closes the splash once the menu is there.
				Engine.PressKey(KeyCode.Space);
			}
			else
			{
				GameManager.ExitToMenu();
				RunUntil(() => iGUICode_Loading.Instance != null, 5);
			}
			RunUntil(() => iGUICode_Loading.Instance == null && iGUICode_Menu.Instance != null && iGUICode_Menu.Instance.menuRoot.enabled, 20);
			Assert.Equal(EClientGameState.Menu, GameManager.Instance.GameState);
		}

		/// <summary>Stops the game server and the connection.</summary>
		public static void Leave()
		{
			// The server stops first; the client takes in what it had sent before leaving.
			NWBackend.Stop();
			if (NetworkManager.Instance != null)
			{
				Engine.Run(2);
				NetworkManager.Instance.Disconnect();
			}
		}

		public static string Root
		{
			get
			{
				string root = AppContext.BaseDirectory;
				while (!File.Exists(Path.Combine(root, "Game.sln")))
				{
					root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
				}
				return root;
			}
		}

		/// <summary>Runs frames until the condition holds, in real time (the game server runs on its own thread).</summary>
		public static void RunUntil(Func<bool> condition, float seconds)
		{
			Stopwatch clock = Stopwatch.StartNew();
			while (!condition())
			{
				Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out");
				Engine.Frame();
				Thread.Sleep(2);
			}
		}

		/// <summary>The last control drawn with the text that takes clicks, or null.</summary>
		public static DrawnControl Drawn(string text)
		{
			return Engine.DrawnControls.LastOrDefault(c => c.text == text && c.enabled);
		}

		public static void Click(string text)
		{
			DrawnControl control = Drawn(text);
			Assert.True(control != null, "not drawn: " + text);
			ClickAt(control.rect);
		}

		public static void ClickAt(Rect rect)
		{
			// The mouse rests on the control before it presses, as a player's hand does, so the game sees it there.
			Engine.MoveMouse(rect.center.x, rect.center.y);
			Engine.Idle(3);
			Engine.PressMouse(0);
			Engine.ReleaseMouse(0);
			// A drop-down list opened by a click stays open for a moment.
			Engine.Run(0.4f);
		}

		/// <summary>The screen point (from the top left) of a point of the satellite map.</summary>
		public static Vector2 OnScreen(Vector3 mapPosition)
		{
			Vector3 point = CameraManager.Instance.SateliteCamera.WorldToScreenPoint(mapPosition);
			return new Vector2(point.x, Screen.height - point.y);
		}

		/// <summary>Presses and releases a mouse button where the mouse is, a frame each.</summary>
		public static void Press(int button)
		{
			Engine.PressMouse(button);
			Engine.Frame();
			Engine.ReleaseMouse(button);
			Engine.Run(0.2f);
		}

		/// <summary>Turns the wheel over the open map above the order panels, by notches (positive zooms in), and lets the map zoom.</summary>
		public static void ZoomMap(int notches)
		{
			ZoomMap(notches, new Vector2(640, 200));
		}

		/// <summary>Turns the wheel by notches at a point of the screen, and lets the map zoom.</summary>
		public static void ZoomMap(int notches, Vector2 at)
		{
			Engine.MoveMouse(at.x, at.y);
			Engine.Idle(3);
			Engine.ScrollMouse(notches);
			Engine.Run(1f);
		}

		/// <summary>Drags with the right button from one screen point to another, resting at each.</summary>
		public static void RightDrag(Vector2 from, Vector2 to)
		{
			Engine.MoveMouse(from.x, from.y);
			Engine.Idle(3);
			Engine.PressMouse(1);
			Engine.MoveMouse(to.x, to.y);
			Engine.Idle(3);
			Engine.ReleaseMouse(1);
			Engine.Run(0.5f);
		}

		/// <summary>Moves the mouse onto the element, then presses and releases the left button there.</summary>
		public static void PressOn(iGUI.iGUIElement element)
		{
			Engine.MoveMouse(element.rect.center.x, element.rect.center.y);
			Engine.Frame();
			Press(0);
		}

		/// <summary>Moves the mouse onto a point of the map until the map finds an icon there (it looks when the mouse moves).</summary>
		public static void HoverOn(Vector3 mapPosition)
		{
			HoverOn(OnScreen(mapPosition), true);
		}

		/// <summary>Moves the mouse onto a screen point until the map has looked there and finds an icon there or not.</summary>
		public static void HoverOn(Vector2 point, bool onIcon)
		{
			int step = 0;
			RunUntil(() =>
			{
				Engine.MoveMouse(point.x + step++ % 2, point.y);
				Engine.Frame();
				return step > 1 && InputManager.Instance.MouseOverSatelliteMap != onIcon;
			}, 10);
		}

		/// <summary>Centres the map on an own unit, as a double click on its button does, and clicks its icon.</summary>
		public static Unit SelectOnMap()
		{
			Vector3 position = UnitManager.Instance.PlayerUnits.First().SatMapPosition;
			CameraManager.Instance.SetCameraFocus(position, 0);
			HoverOn(position);
			Press(0);
			return UnitManager.Instance.SelectedUnits.OfType<Unit>().FirstOrDefault();
		}

		/// <summary>Starts the single mission "First contact" from the menu and waits for its briefing.</summary>
		public static void StartFirstContact()
		{
			StartSingleMission("First contact", "Normal");
		}

		/// <summary>Starts a single mission from the menu with a choice made in its window (a side, a skill) and waits for its briefing.</summary>
		public static void StartSingleMission(string mission, string choice)
		{
			ToMenu();
			Click("SINGLE PLAYER");
			Click("Single mission");
			Click(mission);
			Click(choice);
			Click("Start game");
			WaitForBriefing();
		}

		/// <summary>Waits for the mission's briefing.</summary>
		public static void WaitForBriefing()
		{
			// The briefing pauses the game; its OK resumes it only once the server has confirmed the pause.
			RunUntil(() => iGUICode_Game.Instance != null && Drawn("OK") != null && GameManager.Instance.IsPaused, 20);
		}

		/// <summary>Closes the mission's briefing, once it shows, and waits for play to start with both own frigates.</summary>
		public static void Play()
		{
			WaitForBriefing();
			Click("OK");
			RunUntil(() => GameManager.Instance.GameState == EClientGameState.GameActive && UnitManager.Instance.PlayerUnits.Count > 1, 10);
			// The HUD fades in.
			Engine.Run(1.2f);
		}
	}
}
