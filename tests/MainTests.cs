/*
 * xUnit tests that drive the game through Game. Each begins with Game.Load, which rebuilds the
 * scene and runs one frame, then calls Main's handlers. Results are checked through Main's
 * statics, the Text components, env.xml and the in-process server's answers. Asynchronous results
 * are awaited with Game.RunUntil.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Yandere;
using Xunit;

public class MainTests
{
	[Fact]
	public void StartLoadsTheTableAndKeepsEnvAcrossStarts()
	{
		// Without env.xml, Start must make a new uniqueStr, and the second Load must read the same
		// one back.
		File.Delete(Path.Combine(Application.persistentDataPath, "env.xml"));
		var main = Game.Load();
		Assert.True(Main.English);
		Assert.Equal("ようこそ\nゆっくりしていってね", main.MultiLang["welcome"]);
		Assert.Matches("^[0-9a-f]{32}$", main.env1.uniqueStr);
		Assert.Equal(5, Main.ch.Count);
		Assert.Same(Main.ch[2].GetComponent<CharaControl>(), Main.chcc[2]);

		var culture = CultureInfo.CurrentUICulture;
		// ja-JP makes Application.systemLanguage Japanese for the second Load, and finally
		// restores the culture for later tests.
		CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
		try
		{
			var again = Game.Load();
			Assert.False(Main.English);
			Assert.Equal(main.env1.uniqueStr, again.env1.uniqueStr);
			Assert.True(Game.RunUntil(() => again.text1.text.StartsWith("今回のくじの賞品は 2000円")));
		}
		finally
		{
			CultureInfo.CurrentUICulture = culture;
		}
	}

	[Fact]
	public void MenuButtonsDressThePlayerAndEnterARoom()
	{
		var main = Game.Load();
		foreach (var handler in new[] { "onButtonClick8_5", "onButtonClick10_2", "onButtonClick11_3", "onButtonClick13_2" })
			Game.Click(main, handler);
		Assert.Equal((5, 2, 3), (Main.chcc[2].cosNo, Main.chcc[2].hairNo, Main.chcc[2].megane));
		Assert.Equal("", main.text1.text);
		Assert.Contains("<chatRoomNo>2</chatRoomNo>", File.ReadAllText(Path.Combine(Application.persistentDataPath, "env.xml")));

		main.webPosSendNow("me");
		// Chara2 stands at x 20, followed by angle 0, sex 0, hairNo 2, cosNo 5, megane 3,
		// isItemHave -1 and speed 0.
		string sent = "me:" + main.env1.uniqueStr + ",20.0,0.0,0.0,0.0,0,2,5,3,-1,0.0";
		Assert.True(Game.RunUntil(() => Game.Get("/user.cgi?act=users&no=2").Contains(sent)));
	}

	[Fact]
	public void WebApiReachesThePlayersStore()
	{
		var main = Game.Load();
		var log = new StringWriter();
		var console = Console.Out;
		Console.SetOut(log);
		try
		{
			main.webApiSet("color", "dark blue");
			main.webApiInc("score", 3);
			main.webApiInc("score", 4);
			string wire = "/wire/" + main.env1.uniqueStr + ".";
			// score reads 7 because the server adds each inc, 3 then 4.
			Assert.True(Game.RunUntil(() => Game.Get(wire + "color") == "dark blue" && Game.Get(wire + "score") == "7"));
			main.webApiGet("color");
			Assert.True(Game.RunUntil(() => log.ToString().Contains("webApi success:dark blue")));
		}
		finally
		{
			Console.SetOut(console);
		}
	}

	[Fact]
	public void KujiAnswersPaysAndChargesAndSetsTheTimer()
	{
		var main = Game.Load();
		// The server was seeded with the same 7, so its first number is this one.
		int n = Game.KujiNumber;
		var player = Main.chcc[2];
		var keeper = Main.chcc[main.reimuNo];
		Assert.True(Game.RunUntil(() => main.text1.text.StartsWith("The prize this time is 20USD")));

		main.webBuyKuji((n - 1).ToString());
		Assert.True(Game.RunUntil(() => Game.Talk(keeper) == "The answer is\nhigher than\n" + (n - 1)));
		main.webBuyKuji((n + 1).ToString());
		Assert.True(Game.RunUntil(() => Game.Talk(keeper) == "The answer is\nlower than\n" + (n + 1)));
		main.webBuyKuji("abc");
		Assert.True(Game.RunUntil(() => Game.Talk(keeper) == "Failed"));
		Assert.Equal(-1000, player.money);
		Assert.Null(keeper.anim.lastTrigger);

		Game.Click(main, "webGetKujiNumber");
		// Only the two numeric misses raise the server's pot, since abc is rejected before the
		// count. The prize shown therefore goes from 20USD to 22USD.
		Assert.True(Game.RunUntil(() => main.text1.text.StartsWith("The prize this time is 22USD")));
		main.webBuyKuji(n.ToString());
		Assert.True(Game.RunUntil(() => Game.Talk(keeper).StartsWith("Correct!")));
		Assert.Equal(-1000 + 2000 + 200, player.money);
		Assert.Equal("Joy", keeper.anim.lastTrigger);

		// One hour after the win, in seconds since 1970 on the local clock, with 5 seconds allowed
		// for the run.
		long hourAhead = (long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds + 3600;
		Assert.InRange(main.env1.kujiTimer2, hourAhead - 5, hourAhead);
		Assert.Contains("<kujiTimer2>" + main.env1.kujiTimer2 + "<", File.ReadAllText(Path.Combine(Application.persistentDataPath, "env.xml")));
	}

	[Fact]
	public void FireWorksBurstAtThePosition()
	{
		var main = Game.Load();
		var pos = new Vector3(1, 2, 3);
		main.StartCoroutine(main.doFireWorks(0, pos));
		main.StartCoroutine(main.doFireWorks(1, pos));
		// StartCoroutine runs each routine to its first yield at once, so both objects exist
		// without running a frame.
		Assert.Equal(pos, GameObject.Find("/RainbowSmall").transform.position);
		Assert.Equal(pos, GameObject.Find("/DropRedBlue").transform.position);
	}
}
