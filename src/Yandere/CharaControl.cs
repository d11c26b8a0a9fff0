/*
 * Holds a character's state as public fields and gives the actions other scripts call on it. It
 * shows its bubble text, appends a line to the message log of the /Main object, puts an item in
 * its right hand and takes damage. It also clears a murder mark on every character of Main.chcc
 * whose murderNo matches.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Yandere {
	/// <summary>
	/// The behaviour of each character. Index 2 of Main.chcc is the player.
	/// </summary>
	public class CharaControl : MonoBehaviour {

		//吹き出しに表示
		public void showTalkText(string text)
		{
			GetComponent<Text> ().text = text;
		}

		//メッセージログに表示
		public void showMessage(string text)
		{
			Main main = GameObject.Find ("/Main").GetComponent<Main> ();
			main.text2.text += text + "\n";
			main.scrollbar.value = 0;
		}

		public void itemEquipRightHand(GameObject item)
		{
			item.transform.SetParent (rightHand);
			// The position is set after parenting, so the item lands exactly on the hand whatever
			// position it had before.
			item.transform.position = rightHand.position;
		}

		public void getDamage(int type, string part, Vector3 pos, Vector3 direction, int force, int damage)
		{
			// hp starts at 100, so with damage 30 it goes 70, 40, 10, -20 and the fourth hit sets
			// isDead. Nothing here clears isDead, and the push is applied even to a dead
			// character.
			hp -= damage;
			if (hp <= 0) {
				isDead = true;
			}
			playerTorso.GetComponent<Rigidbody> ().AddForce (direction * force, ForceMode.Impulse);
		}

		/// <summary>
		/// Every character that saw character no kill forgets it.
		/// </summary>
		public void clearMurderNo(int no)
		{
			for (int i = 0; i < Main.chcc.Count; i++) {
				if (Main.chcc [i].murderNo == no) {
					Main.chcc [i].murderNo = -1;
				}
			}
		}

		public int sex;
		public int hairNo;
		public int cosNo;
		public int megane;
		public int isItemHave = -1;
		public int money;
		public int cosCrazy;
		public int hp = 100;
		public int murderNo = -1;
		public float speed;
		public bool wait;
		public bool isKuji;
		public bool isDead;
		public bool aggressive;
		public Animator anim;
		public Transform gazeTarget;
		public CharaControl moveTarget;
		public Transform rightHand;
		public GameObject holdItem;
		public GameObject playerTorso;
	}
}
