using System;
using System.IO;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the host's scenes as a player would and returns what was printed.</summary>
public static class Player
{
	static Player()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "cannons-tests-playerprefs.txt");
		Scenes.Register();
	}

	/// <summary>Fresh prefs and the start-state flags, as on a first run.</summary>
	public static void NewInstall()
	{
		PlayerPrefs.DeleteAll();
		gameConfig.gameStart = true;
		gameConfig.gameRetry = gameConfig.gameOver = false;
		Time.timeScale = 1f;
		Engine.quit = false;
		adaConfig.gaAdaConfig = null;
		adaConfig.gvBannerIsActive = false;
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
	}

	public static string Play(string scene, params string[] commands) => Capture(() => Engine.LoadScene(scene)) + Then(commands);

	/// <summary>The studio's server stand-in, which the game reaches as through http_proxy.</summary>
	public static StudioServer Server(string message = "Hello")
	{
		var server = new StudioServer("{\"scenes\":{\"1\":{\"adnetworkID\":7,\"adProb\":9},\"2\":{\"adnetworkID\":3,\"adProb\":9},"
			+ "\"3\":{\"adnetworkID\":4,\"adProb\":9}},\"message\":" + (message == null ? "null" : "\"" + message + "\"") + "}");
		server.Start(0);
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port);
		return server;
	}

	public static T Find<T>(string name) where T : class => GameObject.Find(name)?.GetComponent<T>();
	public static string Text(string name) => Find<TextMesh>(name)?.text;

	/// <summary>Fires when the swinging start cannon has turned far enough to reach the next cannon
	/// (seeded, so the next cannon stands where this angle reaches it).</summary>
	public static string Fire(float degrees)
	{
		GameObject barrel = GameObject.Find("cannon");
		for (int frame = 0; frame < 600 && Mathf.Abs(barrel.transform.rotation.eulerZ) < degrees; frame++) Program.Frames(1);
		return Then("tap");
	}

	public static string Then(params string[] commands) => Capture(() =>
	{
		foreach (string command in commands) Program.Do(command);
	});

	/// <summary>What the game prints while the action runs.</summary>
	static string Capture(Action action)
	{
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
