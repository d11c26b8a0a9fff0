// The game's scene as the host builds it: the objects that the scripts find and the fields that the
// editor would set, and no more.
using UnityEngine;
using UnityEngine.UI;
using Yandere;

public static class Scene
{
	/// <summary>
	/// Builds a fresh scene and returns its Main. Engine.Reset comes first, so each call (the tests
	/// make one per test) replaces the last scene. Otherwise a second /Main would be added, and
	/// GameObject.Find would return the older one first.
	/// </summary>
	public static Main Load(string server)
	{
		Engine.Reset();
		// Five characters, Chara0 to Chara4, stand 10 apart on the x axis, so Chara3 is at (30, 0,
		// 0). Each gets the Text that showTalkText writes, and a Torso child with the Rigidbody
		// that getDamage pushes.
		var characters = new GameObject[5];
		for (int i = 0; i < characters.Length; i++)
		{
			var chara = new GameObject("Chara" + i);
			chara.transform.position = new Vector3(i * 10, 0, 0);
			var cc = chara.AddComponent<CharaControl>();
			cc.anim = chara.AddComponent<Animator>();
			chara.AddComponent<AudioListener>();
			chara.AddComponent<Text>();
			cc.rightHand = Child(chara, "RightHand").transform;
			cc.playerTorso = Child(chara, "Torso");
			cc.playerTorso.AddComponent<Rigidbody>();
			characters[i] = chara;
		}

		var canvas = new GameObject("Canvas");
		var mainObject = new GameObject("Main");
		var main = mainObject.AddComponent<Main>();
		main.server = server;
		main.characters = characters;
		// With reimuNo 0, the tests take Main.chcc[0] as the character that speaks the kuji
		// answers.
		main.reimuNo = 0;
		main.text1 = Child(canvas, "Text1").AddComponent<Text>();
		main.text2 = Child(canvas, "Text2").AddComponent<Text>();
		main.scrollbar = Child(canvas, "Scrollbar").AddComponent<Scrollbar>();
		main.ChatNameField = Child(Child(canvas, "Chat"), "ChatName").AddComponent<InputField>();
		main.GhostNameField = Child(canvas, "GhostName").AddComponent<InputField>();
		main.se20 = new AudioClip { name = "se20" };
		main.se34 = new AudioClip { name = "se34" };
		mainObject.AddComponent<AudioSource>();

		var seats = mainObject.AddComponent<Main2>();
		// Each seat list gets two chairs 10 apart at z 20, and its own array starts as zeros, one
		// per chair.
		seats.libChairs = Chairs("LibChair", 2, out seats.libChairsOwn);
		seats.mensToilets = Chairs("MensToilet", 2, out seats.mensToiletsOwn);
		seats.CouncilChairs = Chairs("CouncilChair", 2, out seats.CouncilChairsOwn);
		seats.SeaChairs = Chairs("SeaChair", 2, out seats.SeaChairsOwn);

		new GameObject("Mine").AddComponent<Mime>();
		new GameObject("BigMine").AddComponent<Mime>();
		new GameObject("Medicine").AddComponent<Medicine>();
		return main;
	}

	/// <summary>
	/// Creating the object makes it a root, and SetParent moves it under parent, so GameObject.Find
	/// reaches it only by its full path, such as /Canvas/Chat/ChatName.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		var child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}

	static GameObject[] Chairs(string name, int count, out int[] own)
	{
		own = new int[count];
		var chairs = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			chairs[i] = new GameObject(name + i);
			chairs[i].transform.position = new Vector3(i * 10, 0, 20);
		}
		return chairs;
	}
}
