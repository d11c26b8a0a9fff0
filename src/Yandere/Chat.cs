using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Yandere {
	/// <summary>
	/// Brings what Main reads from the share server onto the characters: chat lines as talk bubbles, and
	/// the other users of the chat room as characters of their own, named NAME:ID.
	/// </summary>
	public static class Chat {

		/// <summary>
		/// line is TIME:NAME&lt;&gt;ID:TEXT. The user's character shows TEXT; the player's own lines show on chcc[2].
		/// </summary>
		public static void Request(List<CharaControl> chcc, string line)
		{
			string[] parts = line.Split (new[] { ':' }, 2) [1].Split ("<>");
			if (parts.Length < 2) {
				return;
			}
			string[] msg = parts [1].Split (new[] { ':' }, 2);
			if (msg.Length < 2) {
				return;
			}
			CharaControl chara = msg [0] == main ().env1.uniqueStr ? chcc [2] : find (chcc, parts [0] + ":" + msg [0]);
			if (chara != null) {
				chara.showTalkText (msg [1]);
			}
		}

		/// <summary>
		/// data is NAME:ID, x, y, z, y angle, sex, hairNo, cosNo, megane, isItemHave, speed. Places and dresses
		/// that user's character, made on first sight; true only when it was made.
		/// </summary>
		public static bool Login(List<CharaControl> chcc, string[] data)
		{
			if (data.Length < 11 || data [0].EndsWith (":" + main ().env1.uniqueStr)) {
				return false;
			}
			CharaControl chara = find (chcc, data [0]);
			bool isNew = chara == null;
			if (isNew) {
				GameObject obj = new GameObject (data [0]);
				chara = obj.AddComponent<CharaControl> ();
				chara.anim = obj.AddComponent<Animator> ();
				obj.AddComponent<Text> ();
				obj.AddComponent<AudioListener> ();
				Main.ch.Add (obj);
				chcc.Add (chara);
			}
			chara.transform.position = new Vector3 (float.Parse (data [1]), float.Parse (data [2]), float.Parse (data [3]));
			chara.transform.eulerAngles = new Vector3 (0, float.Parse (data [4]), 0);
			chara.sex = int.Parse (data [5]);
			chara.hairNo = int.Parse (data [6]);
			chara.cosNo = int.Parse (data [7]);
			chara.megane = int.Parse (data [8]);
			chara.isItemHave = int.Parse (data [9]);
			chara.speed = float.Parse (data [10]);
			return isNew;
		}

		/// <summary>
		/// data with the name alone says that this user left: its character is taken out and destroyed.
		/// </summary>
		public static bool Logout(List<CharaControl> chcc, string[] data)
		{
			CharaControl chara = data.Length == 1 ? find (chcc, data [0]) : null;
			if (chara == null) {
				return false;
			}
			Main.ch.Remove (chara.gameObject);
			chcc.Remove (chara);
			Object.Destroy (chara.gameObject);
			return true;
		}

		static CharaControl find(List<CharaControl> chcc, string name)
		{
			int i = Main.ch.FindIndex (c => c.name == name);
			return i < 0 ? null : chcc [i];
		}

		static Main main()
		{
			return GameObject.Find ("/Main").GetComponent<Main> ();
		}
	}
}
