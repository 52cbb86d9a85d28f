// The start of the game without a window: plays the engine player's part. Main registers the
// client's scenes and prefabs, loads the first scene, "Start", and runs the frame loop in real time
// at the engine stand-in's frame rate. Commands come on standard input, one a line; a thread reads
// them and the frame loop runs them between frames:
//   look             prints the controls drawn in the last frame (kind, rect, text), then the
//                    satellite map's icons that show (kind, screen point, unit or group name)
//   click X Y        moves the mouse to X Y (pixels from the top left), then presses and
//                    releases the left button there
//   click TEXT       the same at the centre of the first control showing TEXT
//   rclick X Y       the same with the right button
//   drag X Y X2 Y2   presses the left button at X Y, moves to X2 Y2 and releases it there
//   rdrag X Y X2 Y2  the same with the right button
//   wheel X Y N      turns the mouse wheel at X Y by N notches (positive away from the user)
//   key NAME         presses a key (a KeyCode name)
//   hold NAME        presses a key and keeps it down (e.g. LeftShift, LeftControl)
//   release NAME     lets go of a held key
//   type TEXT        types TEXT into the focused field
//   wait SECONDS     lets the game run that long before the next command
//   quit             ends the game, as does the end of the input or Application.Quit
// The mouse rests at each point it moves to for SeeFrames frames before a button or the wheel
// acts there, as a player's hand does, so the game has seen where it is. A command after a mouse,
// key or type command waits for the frames that take that input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Program
{
	// The frames the mouse rests at a point before acting there: the map sees it hovered two
	// frames after it moved.
	private const int SeeFrames = 3;

	public static int Main(string[] args)
	{
		SceneRegistry.RegisterAll(); // registers the client's scenes and prefabs
		Application.LoadLevel("Start");

		BlockingCollection<string> commands = new BlockingCollection<string>();
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.In.ReadLine()) != null)
			{
				commands.Add(line);
			}
			commands.CompleteAdding();
		});
		reader.IsBackground = true;
		reader.Start();

		Stopwatch clock = Stopwatch.StartNew();
		double due = 0;
		int waitFrames = 0;
		bool takingInput = false;
		bool quit = false;
		while (!quit && !Engine.QuitRequested)
		{
			double ahead = due - clock.Elapsed.TotalSeconds;
			if (ahead > 0)
			{
				Thread.Sleep(TimeSpan.FromSeconds(ahead));
			}
			else if (ahead < -1)
			{
				due = clock.Elapsed.TotalSeconds;
			}
			due += Engine.frameTime;
			Engine.Frame();
			takingInput &= Engine.InputPending;
			if (waitFrames > 0)
			{
				waitFrames--;
			}
			string command;
			while (!quit && waitFrames == 0 && !takingInput && commands.TryTake(out command))
			{
				quit = Run(command.Trim(), ref waitFrames, ref takingInput);
			}
			quit |= waitFrames == 0 && !takingInput && commands.IsCompleted;
		}
		Engine.Shutdown();
		return 0;
	}

	// Prints where the satellite map's icons (units, groups, detections, markers, waypoints) show on
	// the screen, since the renderer stand-in draws none.
	private static void LookAtMap()
	{
		CameraManager cameras = UnitySingleton<CameraManager>.Instance;
		if (cameras == null || cameras.SateliteCamera == null || !cameras.SateliteCamera.enabled)
		{
			return;
		}
		foreach (BaseSatMapIcon icon in UnityEngine.Object.FindObjectsOfType(typeof(BaseSatMapIcon)))
		{
			Vector3 point = cameras.SateliteCamera.WorldToScreenPoint(icon.transform.position);
			if (icon.renderer != null && icon.renderer.enabled && point.x >= 0 && point.x <= Screen.width && point.y >= 0 && point.y <= Screen.height)
			{
				BaseUnitSatMapIcon unitIcon = icon as BaseUnitSatMapIcon;
				BaseGroupSatMapIcon groupIcon = icon as BaseGroupSatMapIcon;
				string name = unitIcon != null && unitIcon.Unit != null ? unitIcon.Unit.Name : groupIcon != null && groupIcon.Group != null ? groupIcon.Group.Name : "";
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} [{1:0},{2:0}] \"{3}\"", icon.GetType().Name, point.x, Screen.height - point.y, name));
			}
		}
	}

	// Runs one command; true when it ends the game.
	private static bool Run(string command, ref int waitFrames, ref bool takingInput)
	{
		string[] words = command.Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		float x, y, x2, y2, seconds;
		KeyCode key;
		switch (words.Length > 0 ? words[0] : "")
		{
			case "":
				return false;
			case "quit":
				return true;
			case "look":
				foreach (DrawnControl control in Engine.DrawnControls)
				{
					Console.WriteLine(control);
				}
				LookAtMap();
				return false;
			case "click":
			case "rclick":
				if (!ParsePoint(rest, out x, out y) && (words[0] == "rclick" || !FindControl(rest, out x, out y)))
				{
					Console.WriteLine("no point or control: " + rest);
					return false;
				}
				Press(words[0] == "click" ? 0 : 1, x, y, x, y);
				takingInput = true;
				return false;
			case "drag":
			case "rdrag":
				string[] points = rest.Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
				if (points.Length < 3 || !ParsePoint(points[0] + " " + points[1], out x, out y) || !ParsePoint(points[2], out x2, out y2))
				{
					Console.WriteLine("no points: " + rest);
					return false;
				}
				Press(words[0] == "drag" ? 0 : 1, x, y, x2, y2);
				takingInput = true;
				return false;
			case "wheel":
				int space = rest.LastIndexOf(' ');
				int notches;
				if (space < 0 || !ParsePoint(rest.Substring(0, space), out x, out y) || !int.TryParse(rest.Substring(space + 1), out notches))
				{
					Console.WriteLine("no point and notches: " + rest);
					return false;
				}
				Engine.MoveMouse(x, y);
				Engine.Idle(SeeFrames);
				Engine.ScrollMouse(notches);
				takingInput = true;
				return false;
			case "key":
			case "hold":
			case "release":
				if (!Enum.TryParse(rest, true, out key))
				{
					Console.WriteLine("no key: " + rest);
					return false;
				}
				if (words[0] != "release")
				{
					Engine.HoldKey(key);
				}
				if (words[0] != "hold")
				{
					Engine.ReleaseKey(key);
				}
				takingInput = true;
				return false;
			case "type":
				Engine.TypeText(rest);
				takingInput = true;
				return false;
			case "wait":
				if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				{
					Console.WriteLine("no seconds: " + rest);
					return false;
				}
				waitFrames = Math.Max(1, (int)Math.Ceiling(seconds / Engine.frameTime - 0.001));
				return false;
			default:
				Console.WriteLine("unknown command: " + command);
				return false;
		}
	}

	// Moves the mouse to the first point and lets the game see it there, presses the button, moves
	// to the second point, lets the game see it there too and releases the button.
	private static void Press(int button, float x, float y, float x2, float y2)
	{
		Engine.MoveMouse(x, y);
		Engine.Idle(SeeFrames);
		Engine.PressMouse(button);
		if (x2 != x || y2 != y)
		{
			Engine.MoveMouse(x2, y2);
			Engine.Idle(SeeFrames);
		}
		Engine.ReleaseMouse(button);
	}

	private static bool ParsePoint(string text, out float x, out float y)
	{
		string[] parts = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		y = 0;
		return float.TryParse(parts.Length == 2 ? parts[0] : "", NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
	}

	// The centre of the first control of the last frame showing the text (whole, else in part).
	private static bool FindControl(string text, out float x, out float y)
	{
		foreach (bool whole in new bool[] { true, false })
		{
			foreach (DrawnControl control in Engine.DrawnControls)
			{
				if (control.text != null && text.Length > 0 && (whole ? control.text == text : control.text.Contains(text)))
				{
					x = control.rect.center.x;
					y = control.rect.center.y;
					return true;
				}
			}
		}
		x = y = 0;
		return false;
	}
}
