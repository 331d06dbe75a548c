// The start: does the engine's part for the game's scripts. It registers the scenes, loads the
// splash (or the scene named as the argument), runs frames at 60 a second and reads a player's
// input from standard input, one command a line:
//   tap NAME | tap | key Escape | type TEXT | wait SECONDS | look
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
	static readonly Stopwatch clock = Stopwatch.StartNew();
	static double nextFrame;

	public static void Main(string[] args)
	{
		Engine.realTime = true;
		var commands = new BlockingCollection<string>();
		new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) commands.Add(line);
			commands.CompleteAdding();
		}) { IsBackground = true }.Start();
		Start(args.Length > 0 ? args[0] : "splash");
		while (!Engine.quit && !commands.IsCompleted)
		{
			if (commands.TryTake(out string command)) Do(command);
			else Frames(1);
		}
	}

	public static void Start(string scene)
	{
		Scenes.Register();
		Engine.LoadScene(scene);
	}

	/// <summary>Runs frames; in real time each waits for its 1/60 s.</summary>
	public static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
		{
			if (Engine.realTime)
			{
				nextFrame = Math.Max(nextFrame + 1000.0 / 60.0, clock.Elapsed.TotalMilliseconds - 100.0);
				int sleep = (int)(nextFrame - clock.Elapsed.TotalMilliseconds);
				if (sleep > 0) Thread.Sleep(sleep);
			}
			Engine.Frame();
		}
	}

	public static void Do(string command)
	{
		string[] words = command.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "tap":
				Vector3 point = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
				if (argument != "")
				{
					GameObject target = GameObject.Find(argument);
					if (target == null) { Console.WriteLine("no active object named " + argument); return; }
					Collider box = target.GetComponent<Collider>();
					point = Camera.main.WorldToScreenPoint(box != null ? box.bounds.center : target.transform.position);
				}
				Input.Press(point);
				Frames(1);
				Input.Release(point);
				Frames(1);
				break;
			case "key":
				if (Enum.TryParse(argument, out KeyCode key)) Input.PressKey(key);
				Frames(1);
				break;
			case "type":
				TouchScreenKeyboard.Finish(argument);
				Frames(1);
				break;
			case "wait":
				Frames((int)Math.Round(double.Parse(argument, CultureInfo.InvariantCulture) * 60.0));
				break;
			case "look":
				Console.Write(Look());
				break;
			case "":
				break;
			default:
				Console.WriteLine("commands: tap NAME | tap | key Escape | type TEXT | wait SECONDS | look");
				break;
		}
	}

	/// <summary>The screen: the scene, the sky, and each active object that shows a text or sprite.</summary>
	public static string Look()
	{
		string screen = "screen: " + Engine.loadedLevel + ", background " + Camera.main?.backgroundColor + "\n";
		foreach (GameObject shown in Engine.activeObjects)
		{
			TextMesh text = shown.GetComponent<TextMesh>();
			SpriteRenderer sprite = shown.GetComponent<SpriteRenderer>();
			string what = text != null ? "\"" + text.text.Replace("\n", "\\n") + "\"" + (text.color.IsWhite ? "" : " " + text.color)
				: sprite != null && sprite.enabled ? "sprite " + (sprite.sprite ?? new Sprite("none")) + (sprite.color.IsWhite ? "" : " " + sprite.color) : null;
			if (what == null) continue;
			Collider box = shown.GetComponent<Collider>();
			screen += "  " + shown.name + ": " + what + (box != null && box.enabled ? " [tap]" : "") + "\n";
		}
		return screen;
	}
}
