/*
 * Scene tests that load the game and check three things. Seats are released past a per-kind
 * radius, medicine bottles name themselves in English or Japanese, and mines hurt or push
 * characters only once armed.
 */
using UnityEngine;
using Yandere;
using Xunit;

public class SceneTests
{
	[Fact]
	public void ChairsAreFreedBeyondTheirKindsRadius()
	{
		var main = Game.Load();
		var seats = main.GetComponent<Main2>();
		// Each entry pairs a chair array with its owner array and the radius expected for that
		// kind. Only chair 1 of each kind is used.
		var kinds = new (GameObject[] chairs, int[] own, float radius)[] { (seats.libChairs, seats.libChairsOwn, 1f), (seats.mensToilets, seats.mensToiletsOwn, 2f), (seats.CouncilChairs, seats.CouncilChairsOwn, 1f), (seats.SeaChairs, seats.SeaChairsOwn, 1.5f) };
		// Puts character k radius+offset along x from chair 1 of kind k. For example, the toilets
		// sit at 1.9 or 2.1.
		void Sit(float offset)
		{
			for (int k = 0; k < kinds.Length; k++)
				Main.ch[k].transform.position = kinds[k].chairs[1].transform.position + new Vector3(kinds[k].radius + offset, 0, 0);
			Game.Run(1.5f);
		}

		// Owners start as k, so -0.1 keeps k and +0.1 must reset to -1.
		for (int k = 0; k < kinds.Length; k++)
			kinds[k].own[1] = k;
		Sit(-0.1f);
		for (int k = 0; k < kinds.Length; k++)
			Assert.Equal(k, kinds[k].own[1]);
		Sit(0.1f);
		foreach (var kind in kinds)
			Assert.Equal(-1, kind.own[1]);
	}

	[Fact]
	public void MedicineIsNamedInBothLanguages()
	{
		Game.Load();
		// One frame lets the new bottle set its own name from no and Main.English.
		string Name(bool english, int no)
		{
			var medicine = new GameObject("Bottle").AddComponent<Medicine>();
			medicine.no = no;
			Main.English = english;
			Engine.Frame();
			return medicine.name;
		}

		Assert.Equal("Zombie liquid", Name(true, 3));
		Assert.Equal("Unknown liquid", Name(true, 10));
		Assert.Equal("石化薬", Name(false, 9));
		Assert.Equal("不明の薬", Name(false, 10));
	}

	[Fact]
	public void MinesHurtOrPushEveryoneInRangeOnceArmed()
	{
		var main = Game.Load();
		Main.isGameOver = false;
		var mine = GameObject.Find("/Mine").GetComponent<Mime>();
		var big = GameObject.Find("/BigMine").GetComponent<Mime>();
		Main.ch[0].transform.position = new Vector3(1, 0, 0);
		Main.chcc[3].murderNo = 2;
		var velocity = Main.chcc[0].playerTorso.GetComponent<Rigidbody>();

		// The first call is unarmed. Right after arming, hp stays 100 until 2.2 seconds pass.
		mine.Explore();
		mine.trigger = true;
		mine.Explore();
		Assert.Equal(100, Main.chcc[0].hp);
		Game.Run(2.2f);
		mine.Explore();
		Assert.True(Main.chcc[0].isDead);
		Assert.Equal(new Vector3(0, 0, -75), velocity.velocity);
		Assert.Equal(100, Main.chcc[1].hp);
		Assert.False(Main.isGameOver);
		Assert.Same(main.se34, main.GetComponent<AudioSource>().played);

		Main.ch[2].transform.position = new Vector3(5, 0, 0);
		big.trigger = true;
		// Zeroing safetyTimer arms the big mine at once. Its blast adds upward push, kills
		// character 2 at x=5, ends the game and resets murderNo.
		big.safetyTimer = 0f;
		big.Explore();
		Assert.Equal(new Vector3(0, 75, -75), velocity.velocity);
		Assert.True(Main.chcc[2].isDead);
		Assert.Equal(100, Main.chcc[1].hp);
		Assert.True(Main.isGameOver);
		Assert.Same(main.se20, main.GetComponent<AudioSource>().played);
		Assert.Equal(-1, Main.chcc[3].murderNo);
		Game.Run(0.4f);
		Assert.Null(GameObject.Find("/Mine"));
	}
}
