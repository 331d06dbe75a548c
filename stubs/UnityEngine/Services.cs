// Stand-in for the Unity engine's services (a host program these machines lack): time, input fed
// by the start, screen, application, settings, logging, player prefs kept in a file, resources
// read from a folder, WWW over .NET's HttpClient, the phone keyboard and the Android Java bridge.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { None, Escape }

	/// <summary>Mouse and keys as the start feeds them: a press or release lasts one frame.</summary>
	public static class Input
	{
		static bool down, up;
		static KeyCode key;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetKeyDown(KeyCode code) => key == code;

		public static void Press(Vector3 point) { mousePosition = point; down = true; }
		public static void Release(Vector3 point) { mousePosition = point; up = true; }
		public static void PressKey(KeyCode code) => key = code;
		internal static void EndFrame() { down = up = false; key = KeyCode.None; }
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class QualitySettings
	{
		public static int vSyncCount = 1;
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static int targetFrameRate = -1;
		/// <summary>The game targets Android phones.</summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine("log: " + message);
	}

	/// <summary>Kept in a file, so values last between runs as on a phone.</summary>
	public static class PlayerPrefs
	{
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values => values ??= File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1].Replace("\\n", "\n"))
			: new Dictionary<string, string>();

		static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value.Replace("\n", "\\n")));

		public static int GetInt(string key) => Values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : 0;
		public static string GetString(string key) => Values.TryGetValue(key, out string value) ? value : "";
		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, string>();
			Save();
		}
	}

	/// <summary>Reads the Resources folder beside the program: each file is a blank placeholder sprite.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Sprite[]> loaded = new Dictionary<string, Sprite[]>();

		public static T[] LoadAll<T>(string folder) where T : Object
		{
			if (!loaded.TryGetValue(folder, out Sprite[] sprites))
			{
				string directory = Path.Combine(AppContext.BaseDirectory, "Resources", folder);
				sprites = Directory.Exists(directory)
					? Directory.GetFiles(directory).OrderBy(f => f).Select(f => new Sprite(Path.GetFileNameWithoutExtension(f), folder)).ToArray()
					: new Sprite[0];
				loaded[folder] = sprites;
			}
			return sprites.OfType<T>().ToArray();
		}
	}

	/// <summary>A real HTTP GET; HttpClient honours the standard http_proxy setting.</summary>
	public sealed class WWW
	{
		readonly Task task;
		public readonly string url;
		public string text { get; private set; } = "";
		public string error { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			task = Fetch();
		}

		async Task Fetch()
		{
			try
			{
				using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
				using HttpResponseMessage response = await client.GetAsync(url);
				text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception failure)
			{
				error = failure.Message;
			}
		}

		public bool isDone => task.IsCompleted;
		internal void Wait() => task.Wait();
		public static string EscapeURL(string text) => Uri.EscapeDataString(text);
	}

	/// <summary>The phone keyboard: the start finishes it with what the player typed.</summary>
	public sealed class TouchScreenKeyboard
	{
		static TouchScreenKeyboard open;
		public string text;
		public bool done;

		public static TouchScreenKeyboard Open(string text)
		{
			Console.WriteLine("keyboard: open");
			return open = new TouchScreenKeyboard { text = text };
		}

		public static void Finish(string typed)
		{
			if (open == null) return;
			open.text = typed;
			open.done = true;
			open = null;
		}
	}

	public delegate void AndroidJavaRunnable();

	/// <summary>The Android Java bridge: calls are printed, runnables run at once.</summary>
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string javaName;
		public AndroidJavaObject(string javaName) { this.javaName = javaName; }

		public void Call(string method, params object[] args)
		{
			Console.WriteLine("android: " + javaName + "." + method + "(" + string.Join(", ", args.Select(a => a is AndroidJavaRunnable ? "runnable" : a)) + ")");
			foreach (AndroidJavaRunnable runnable in args.OfType<AndroidJavaRunnable>()) runnable();
		}

		public T Call<T>(string method, params object[] args) where T : AndroidJavaObject
		{
			Console.WriteLine("android: " + javaName + "." + method + "()");
			return (T)new AndroidJavaObject(javaName + "." + method + "()");
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T GetStatic<T>(string field) where T : AndroidJavaObject => (T)new AndroidJavaObject(javaName + "." + field);
	}
}
