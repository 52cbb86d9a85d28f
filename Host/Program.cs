// The start of the game without a window: plays the engine player's part. Main registers the
// client's scenes and prefabs, loads the first scene, "Start", and runs the frame loop in real time
// at the engine stand-in's frame rate. Commands come on standard input, one a line; a thread reads
// them and the frame loop runs them between frames:
//   look             prints the controls drawn in the last frame (kind, rect, text)
//   click X Y        presses and releases the left button at X Y (pixels from the top left)
//   click TEXT       the same at the centre of the first control showing TEXT
//   rclick X Y       the same with the right button
//   key NAME         presses a key (a KeyCode name)
//   type TEXT        types TEXT into the focused field
//   wait SECONDS     lets the game run that long before the next command
//   quit             ends the game, as does the end of the input or Application.Quit
// A command after click, rclick, key or type waits for the frames that take that input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Program
{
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

	// Runs one command; true when it ends the game.
	private static bool Run(string command, ref int waitFrames, ref bool takingInput)
	{
		string[] words = command.Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		float x, y, seconds;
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
				return false;
			case "click":
			case "rclick":
				if (!ParsePoint(rest, out x, out y) && (words[0] == "rclick" || !FindControl(rest, out x, out y)))
				{
					Console.WriteLine("no point or control: " + rest);
					return false;
				}
				int button = words[0] == "click" ? 0 : 1;
				Engine.MoveMouse(x, y);
				Engine.PressMouse(button);
				Engine.ReleaseMouse(button);
				takingInput = true;
				return false;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(rest, true, out key))
				{
					Console.WriteLine("no key: " + rest);
					return false;
				}
				Engine.PressKey(key);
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
