/*
 * Tests for the game's online features, driven through GET requests to the share and api endpoints
 * with Game.Get, then frames run with Game.Run or Game.RunUntil until the game reacts. Each test
 * loads a fresh scene and reads characters through the static Main.ch and Main.chcc lists. Those
 * lists also show where remote users appear. The tests check that queued gift commands, chat
 * lines, position records and wire commands reach the right characters, and that server-side
 * queues end empty once the game has consumed them.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using Yandere;
using Xunit;

public class OnlineTests
{
	static string Esc(string s) => WWW.EscapeURL(s);

	/// <summary>
	/// Posts one position record to the given room as "user&lt;&gt;pos", escaping each part
	/// separately. In these tests pos holds x, y, z, y angle, then the values checked as sex,
	/// hairNo, cosNo, megane, an unchecked -1, and speed.
	/// </summary>
	static void SendPos(int room, string user, string pos) => Game.Get("/share.cgi?act=pos&no=" + room + "&val=" + Esc(user) + "<>" + Esc(pos));

	[Fact]
	public void GiftsAreEquippedAndClearedOnTheServer()
	{
		var main = Game.Load();
		main.ChatNameField.text = "me";
		string me = "me:" + main.env1.uniqueStr;
		var sent = new[] { "take,Sushi", "give,Pizza", "give,Hamburger", "give,Ramune" };
		for (int i = 0; i < sent.Length; i++)
		{
			main.webCmdSend("friend", me, sent[i]);
			// Waiting for i+1 queued lines after each send keeps the server queue in the same
			// order as the array.
			Assert.True(SpinWait.SpinUntil(() => Game.Get("/share.cgi?act=cmd").Split('\n').Length == i + 1, 5000));
		}
		// The queue must drain fully before the player at index 2 is checked for the asserted end
		// state.
		Assert.True(Game.RunUntil(() => Game.Get("/share.cgi?act=cmd") == ""));
		var player = Main.chcc[2];
		Assert.Equal("Hamburger", player.holdItem.name);
		Assert.Equal(0, player.isItemHave);
		Assert.Equal(player.rightHand.position, player.holdItem.transform.position);
		Assert.Equal("friend:" + main.env1.uniqueStr + " gave you Hamburger\n", main.text2.text);
	}

	[Fact]
	public void ChatShowsRecentLinesOnTheirCharacters()
	{
		SendPos(3, "friend:F1", "1.0,0.0,2.0,0.0,1,0,0,0,-1,0.0");
		// This old line and the position are on the server before the game loads. After joining
		// room 3, the friend at index 5 must still say nothing.
		Game.Get("/share.cgi?act=add&no=3&val=friend<>" + Esc("F1:old"));
		var main = Game.Load();
		Game.Run(7.5f);
		Game.Click(main, "onButtonClick13_3");
		// A count of 6 means the remote friend was added after the five local characters.
		Assert.True(Game.RunUntil(() => Main.ch.Count == 6));
		var friend = Main.chcc[5];
		Game.Run(1.5f);
		Assert.Equal("", Game.Talk(friend));

		Game.Get("/share.cgi?act=add&no=3&val=friend<>" + Esc("F1:hi"));
		main.webChat("me", "mine");
		// The server line must reach the friend, and the local webChat must reach player 2.
		Assert.True(Game.RunUntil(() => Game.Talk(friend) == "hi" && Game.Talk(Main.chcc[2]) == "mine"));
	}

	[Fact]
	public void OtherUsersComeMoveAndGo()
	{
		var main = Game.Load();
		Game.Click(main, "onButtonClick13_4");
		main.webPosSendNow("me");
		SendPos(4, "pal:P1", "3.0,0.0,4.0,90.0,1,2,3,1,-1,1.5");
		Assert.True(Game.RunUntil(() => Main.ch.Count == 6));
		var pal = Main.chcc[5];
		Assert.Equal("pal:P1", pal.name);
		Assert.Equal(new Vector3(3, 0, 4), pal.transform.position);
		Assert.Equal((90f, 1, 2, 3, 1, 1.5f), (pal.transform.eulerAngles.y, pal.sex, pal.hairNo, pal.cosNo, pal.megane, pal.speed));
		Assert.Equal("<=ログイン\n", main.text2.text);

		// A second record for the same user only moves the existing character, so the count stays
		// 6.
		SendPos(4, "pal:P1", "5.0,0.0,4.0,90.0,1,2,3,1,-1,1.5");
		Assert.True(Game.RunUntil(() => pal.transform.position.x == 5f));
		Assert.Equal(6, Main.ch.Count);

		// With no further records, the user is dropped. A logout line is appended, and after a
		// short run the object is destroyed.
		Assert.True(Game.RunUntil(() => Main.ch.Count == 5, 15));
		Assert.Equal("<=ログイン\nログアウト=>\n", main.text2.text);
		Game.Run(0.1f);
		Assert.False(pal.gameObject);
		Assert.DoesNotContain(pal, Main.chcc);
	}

	[Fact]
	public void WireCommandsSteerCharactersAndAreCleared()
	{
		var main = Game.Load();
		Game.Click(main, "onButtonClick13_1");
		string id = main.env1.uniqueStr;
		var chara = Main.chcc[3];
		// Sets the wire "cmd" key, then waits until the .cmd file reads empty, meaning the game
		// consumed it.
		bool Sent(string cmd)
		{
			Game.Get("/api.cgi?act=set&id=" + id + "&key=cmd&val=" + Esc(cmd));
			return Game.RunUntil(() => Game.Get("/wire/" + id + ".cmd") == "");
		}

		Assert.True(Sent("3:status:1:2:4"));
		Assert.Equal((Main.ch[2].transform, Main.chcc[4], true), (chara.gazeTarget, chara.moveTarget, chara.aggressive));

		// Three commands are joined by "_". After the batch, gaze, move target and aggressive are
		// unchanged, and only the "Joy" trigger shows.
		Assert.True(Sent("9:status:-1_3:status:1:0:99_3:status:100:Joy"));
		Assert.True(Game.RunUntil(() => chara.anim.lastTrigger == "Joy"));
		Assert.Equal((Main.ch[2].transform, Main.chcc[4], true), (chara.gazeTarget, chara.moveTarget, chara.aggressive));

		Assert.True(Sent("3:status:-1"));
		Assert.True(Game.RunUntil(() => chara.moveTarget == null && !chara.aggressive));
	}
}
