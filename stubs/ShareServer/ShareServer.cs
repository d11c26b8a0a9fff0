// Stand-in for the game's web server (share.cgi, shareText.cgi, user.cgi, kuji.cgi, api.cgi and wire/):
// serves the protocol of shared/DESIGN.md on 127.0.0.1, keeping everything in memory.
// Start: dotnet run --project stubs/ShareServer -- PORT
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public class ShareServer
{
	readonly HttpListener listener = new HttpListener();
	readonly Random random;
	readonly Dictionary<string, List<(long time, string line)>> chats = new();
	readonly Dictionary<string, Dictionary<string, (long time, string pos)>> users = new();
	readonly List<string> commands = new();
	readonly Dictionary<string, Dictionary<string, string>> stores = new();
	int number, pot;

	public ShareServer(int port, Random random)
	{
		this.random = random;
		number = random.Next(1, 101);
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
	}

	public static void Main(string[] args)
	{
		new ShareServer(int.Parse(args[0]), new Random()).Start();
		Console.WriteLine("serving on http://127.0.0.1:" + args[0]);
		Thread.Sleep(Timeout.Infinite);
	}

	public void Start()
	{
		listener.Start();
		new Thread(() =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (HttpListenerException) { return; }
				Reply(context);
			}
		}) { IsBackground = true }.Start();
	}

	public void Stop() => listener.Close();

	void Reply(HttpListenerContext context)
	{
		string raw = context.Request.RawUrl, answer;
		int q = raw.IndexOf('?');
		try
		{
			answer = Answer(q < 0 ? raw : raw[..q], HttpUtility.ParseQueryString(q < 0 ? "" : raw[(q + 1)..]));
		}
		catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException)
		{
			answer = "error";
		}
		context.Response.StatusCode = answer == null ? 404 : 200;
		context.Response.ContentType = "text/plain; charset=utf-8";
		var body = Encoding.UTF8.GetBytes(answer ?? "not found");
		context.Response.OutputStream.Write(body);
		context.Response.Close();
	}

	string Answer(string path, NameValueCollection query)
	{
		string act = query["act"], room = query["no"] ?? "", val = query["val"] ?? "";
		long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		switch (path, act)
		{
			case ("/share.cgi", "add"):
				Of(chats, room).Add((now, now + ":" + val + "\n"));
				return "";
			case ("/shareText.cgi", "new" or "stream"):
				var lines = Of(chats, room);
				lines.RemoveAll(l => now - l.time >= 10);
				string stream = string.Concat(lines.Select(l => l.line));
				int size = int.Parse(query["size"]);
				if (act == "new")
					return stream.Length > size ? stream.Length.ToString() : "";
				return size > stream.Length ? "RESET ERROR" : stream[size..];
			case ("/share.cgi", "pos"):
				var namePos = val.Split("<>", 2);
				Of(users, room)[namePos[0]] = (now, namePos.Length > 1 ? namePos[1] : "");
				return "";
			case ("/user.cgi", "users"):
				var roomUsers = Of(users, room);
				var list = new List<string>();
				foreach (var (name, (time, pos)) in roomUsers.ToList())
				{
					if (now - time > 10)
					{
						list.Add(time + "," + name);
						roomUsers.Remove(name);
					}
					else
						list.Add(time + "," + name + "," + pos);
				}
				return string.Join("\n", list);
			case ("/share.cgi", "set"):
				commands.Add(val);
				return "";
			case ("/share.cgi", "cmd"):
				return string.Join("\n", commands);
			case ("/share.cgi", "unset"):
				commands.RemoveAll(c => c.Split("<>").ElementAtOrDefault(1) == val);
				return "";
			case ("/kuji.cgi", "kuji3"):
				return pot.ToString();
			case ("/kuji.cgi", "kuji"):
				if (!int.TryParse(val, out int guess))
					return "error";
				if (guess == number)
				{
					number = random.Next(1, 101);
					pot = 0;
					return "好\0\0\0";
				}
				pot++;
				return number > guess ? "upper" : "lower";
			case ("/api.cgi", "set" or "unset" or "inc" or "get"):
				var store = Of(stores, query["id"] ?? "");
				string key = query["key"] ?? "";
				store.TryGetValue(key, out string old);
				if (act == "set")
					store[key] = val;
				else if (act == "unset" && (val == "" || val == old))
					store.Remove(key);
				else if (act == "inc")
					store[key] = (long.Parse(old ?? "0") + long.Parse(val)).ToString();
				return store.GetValueOrDefault(key, "");
		}
		if (!path.StartsWith("/wire/") || !path.Contains('.'))
			return null;
		string file = path["/wire/".Length..];
		int dot = file.IndexOf('.');
		return Of(stores, file[..dot]).GetValueOrDefault(file[(dot + 1)..], "");
	}

	static T Of<T>(Dictionary<string, T> map, string key) where T : new()
	{
		if (!map.TryGetValue(key, out var value))
			map[key] = value = new T();
		return value;
	}
}
