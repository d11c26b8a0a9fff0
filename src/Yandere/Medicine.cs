/*
 * In Start, gives a medicine item a display label from its no and the game language, and marks it
 * as not empty.
 */
using UnityEngine;

namespace Yandere {
	public class Medicine : MonoBehaviour {

		// Use this for initialization
		void Start () {
			// Numbers 0 to 9 have labels, and any other value, negatives included, gets the
			// unknown label.
			if (Main.English) {
				if (no == 0) {
					name = "Poison";
				} else if (no == 1) {
					name = "Survive liquid";
				} else if (no == 2) {
					name = "Sleeping liquid";
				} else if (no == 3) {
					name = "Zombie liquid";
				} else if (no == 4) {
					name = "Diuretic";
				} else if (no == 5) {
					name = "AntiZombie liquid";
				} else if (no == 6) {
					name = "Hungry";
				} else if (no == 7) {
					name = "HP Recovery";
				} else if (no == 8) {
					name = "Frozen";
				} else if (no == 9) {
					name = "Petrified";
				} else {
					name = "Unknown liquid";
				}
			} else {
				if (no == 0) {
					name = "毒薬";
				} else if (no == 1) {
					name = "蘇生薬";
				} else if (no == 2) {
					name = "睡眠薬";
				} else if (no == 3) {
					name = "ゾンビ薬";
				} else if (no == 4) {
					name = "利尿薬";
				} else if (no == 5) {
					name = "抗ゾンビ薬";
				} else if (no == 6) {
					name = "空腹薬";
				} else if (no == 7) {
					name = "HP回復薬";
				} else if (no == 8) {
					name = "冷凍薬";
				} else if (no == 9) {
					name = "石化薬";
				} else {
					name = "不明の薬";
				}
			}
			empty = false;
		}

		/// <summary>
		/// This public field hides the inherited Object.name, so Start sets this label and leaves
		/// the GameObject's name unchanged.
		/// </summary>
		public string name;
		public int no;
		public bool empty;
	}
}
