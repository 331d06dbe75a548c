// Plain stand-in for the studio's server (a game's server): bound to 127.0.0.1, in memory. It
// answers the ad configuration per scene and the message from its settings, keeps the scores it
// is sent, and computes the boards (ranks, top lists) from them. It accepts proxy-style absolute
// request targets, so the game reaches it through the standard http_proxy setting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

public class StudioServer
{
	readonly JsonNode settings;
	readonly List<(string guid, string name, int score, DateTime sent)> scores = new List<(string, string, int, DateTime)>();
	TcpListener listener;

	public StudioServer(string settingsJson) { settings = JsonNode.Parse(settingsJson); }

	public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

	/// <summary>Port 0 takes a free one.</summary>
	public void Start(int port)
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(Serve);
	}

	public void Stop() => listener.Stop();

	public static void Main(string[] args)
	{
		var server = new StudioServer(File.ReadAllText(args.Length > 0 ? args[0] : "settings.json"));
		server.Start(args.Length > 1 ? int.Parse(args[1]) : (int)server.settings["port"]);
		Console.WriteLine("studio server on 127.0.0.1:" + server.Port);
		Task.Delay(-1).Wait();
	}

	async Task Serve()
	{
		while (true)
		{
			TcpClient client;
			try { client = await listener.AcceptTcpClientAsync(); }
			catch (Exception) { return; }
			_ = Task.Run(() => Answer(client));
		}
	}

	void Answer(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			var reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			string body;
			int status = 200;
			try
			{
				var target = new Uri(new Uri("http://127.0.0.1/"), request.Length > 1 ? request[1] : "/");
				var query = target.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries)
					.Select(p => p.Split('=', 2)).ToDictionary(p => p[0], p => p.Length > 1 ? Uri.UnescapeDataString(p[1]) : "");
				body = Route(target.AbsolutePath, query);
			}
			catch (Exception error) when (error is FormatException || error is KeyNotFoundException)
			{
				body = "{\"error\":\"bad request\"}";
				status = 400;
			}
			if (body == null) { body = "{\"error\":\"not found\"}"; status = 404; }
			byte[] content = Encoding.UTF8.GetBytes(body);
			byte[] head = Encoding.ASCII.GetBytes($"HTTP/1.1 {status} {(status == 200 ? "OK" : "Error")}\r\nContent-Type: application/json\r\nContent-Length: {content.Length}\r\nConnection: close\r\n\r\n");
			stream.Write(head);
			stream.Write(content);
		}
	}

	string Route(string path, Dictionary<string, string> query)
	{
		switch (path.Substring(path.LastIndexOf('/') + 1))
		{
			case "GetActiveAdnetwork.php":
				JsonNode scene = settings["scenes"]?[query["sceneID"]];
				return scene == null ? "{}" : scene.ToJsonString();
			case "GetMessage.php":
				return new JsonObject { ["message"] = (string)settings["message"] }.ToJsonString();
			case "AddScore.php":
				lock (scores) scores.Add((query["guid"], query["name"], int.Parse(query["score"]), DateTime.UtcNow));
				return "{\"ok\":true}";
			case "GetTopScores.php":
				return Board(query["guid"], query["weekly"] == "1");
			default:
				return null;
		}
	}

	/// <summary>Each GUID's best score (in the last 7 days for the weekly board), best first.</summary>
	string Board(string guid, bool weekly)
	{
		List<(string guid, string name, int score)> board;
		lock (scores)
		{
			board = scores.Where(s => !weekly || s.sent >= DateTime.UtcNow.AddDays(-7)).GroupBy(s => s.guid)
				.Select(g => g.OrderByDescending(s => s.score).ThenByDescending(s => s.sent).First())
				.OrderByDescending(s => s.score).ThenBy(s => s.sent).Select(s => (s.guid, s.name, s.score)).ToList();
		}
		int rank = board.FindIndex(s => s.guid == guid) + 1;
		var answer = new JsonObject
		{
			["rank"] = rank,
			["name"] = rank > 0 ? board[rank - 1].name : null,
			["score"] = rank > 0 ? board[rank - 1].score : 0,
			["total"] = board.Count,
			["top"] = new JsonArray(board.Take(10).Select(s => (JsonNode)new JsonObject { ["name"] = s.name, ["score"] = s.score }).ToArray()),
		};
		return answer.ToJsonString();
	}
}
