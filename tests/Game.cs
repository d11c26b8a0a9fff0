using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Yandere;
using Xunit;

// The tests share the scene, Main's statics and one server, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The scene against the server stand-in, started in-process on a free port, and frames run in real time.</summary>
static class Game
{
	const int Seed = 7;
	public static readonly int KujiNumber = new Random(Seed).Next(1, 101);
	static readonly HttpClient http = new HttpClient(new HttpClientHandler { UseProxy = false });
	static readonly string url;

	static Game()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		new ShareServer(port, new Random(Seed)).Start();
		url = "http://127.0.0.1:" + port;
	}

	public static Main Load()
	{
		var main = Scene.Load(url);
		Engine.Frame();
		return main;
	}

	public static void Click(Main main, string handler) => main.gameObject.SendMessage(handler, null);

	public static bool RunUntil(Func<bool> done, float seconds = 10f)
	{
		var end = DateTime.UtcNow.AddSeconds(seconds);
		while (!done())
		{
			if (DateTime.UtcNow > end)
				return false;
			Engine.Frame();
			Thread.Sleep(10);
		}
		return true;
	}

	public static void Run(float seconds) => RunUntil(() => false, seconds);

	/// <summary>A request to the server, as another player's game would send it.</summary>
	public static string Get(string path) => http.GetStringAsync(url + path).Result;

	public static string Talk(CharaControl chara) => chara.GetComponent<UnityEngine.UI.Text>().text;
}
