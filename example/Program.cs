// The start: plays the engine's part for the game's scripts. It builds the scenes, loads MainMenu,
// then reads one command a line from standard input and, after each, prints the game state and
// the last screen drawn.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Program
{
	const float FrameTime = 1f / 30f;

	public static void Main()
	{
		Scenes.Register();
		EngineHost.LoadScene("MainMenu");
		EngineHost.Frame(FrameTime);
		Print();

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words[0] == "quit")
				break;
			if (!Run(words))
			{
				Console.WriteLine("commands: click X Y | drag X1 Y1 X2 Y2 | back | wait S | net on|off | quit");
				continue;
			}
			if (EngineHost.QuitRequested)
				break;
			Print();
		}
		EngineHost.Quit();
	}

	static bool Run(string[] words)
	{
		try
		{
			switch (words[0])
			{
				case "click":
					EngineHost.Click(Number(words[1]), Number(words[2]));
					Settle();
					return true;
				case "drag":
					EngineHost.Drag(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4]));
					Settle();
					return true;
				case "back":
					EngineHost.KeyDown(KeyCode.Escape);
					EngineHost.Frame(FrameTime);
					Settle();
					return true;
				case "wait":
					Wait(Number(words[1]));
					return true;
				case "net":
					if (words[1] != "on" && words[1] != "off")
						return false;
					Application.internetReachability = words[1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
					EngineHost.Frame(FrameTime);
					return true;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
		}
		return false;
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// A scene loaded at the end of a frame starts on the next ones.
	static void Settle()
	{
		EngineHost.Frame(FrameTime);
		EngineHost.Frame(FrameTime);
	}

	// Frames paced by the real clock, which the daily bonus reads.
	static void Wait(float seconds)
	{
		Stopwatch clock = Stopwatch.StartNew();
		double last = 0;
		while (clock.Elapsed.TotalSeconds < seconds && !EngineHost.QuitRequested)
		{
			Thread.Sleep((int)(FrameTime * 1000));
			double now = clock.Elapsed.TotalSeconds;
			EngineHost.Frame((float)(now - last));
			last = now;
		}
	}

	static void Print()
	{
		Console.WriteLine("== " + GameStates.currentState + " (scene " + EngineHost.CurrentScene + ")");
		foreach (Drawn drawn in EngineHost.LastScreen)
		{
			Rect r = drawn.Rect;
			string name = drawn.Kind == "label" ? "\"" + drawn.Name.Replace("\n", "\\n") + "\"" : drawn.Name;
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} {1} ({2},{3},{4},{5})",
				drawn.Kind, name, Math.Round(r.x), Math.Round(r.y), Math.Round(r.width), Math.Round(r.height)));
		}
	}
}
