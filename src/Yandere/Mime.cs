/*
 * A mine that stays inert until trigger is set, then arms once safetyTimer runs down. Explore then
 * blows it up: it schedules its own removal, spawns smoke and an explosion and plays a sound. It
 * also hits every character in range, pushing dead bodies upward and damaging the living. An
 * object named BigMine gets a bigger blast and a wider radius.
 */
using UnityEngine;

namespace Yandere {
	public class Mime : MonoBehaviour {

		// Use this for initialization
		void Start () {
			//mainを取得
			if (GameObject.Find ("/Main")) {
				main = GameObject.Find ("/Main").GetComponent<Main> ();
			}

			trigger = false;
		}
		
		// Update is called once per frame
		void Update () {
			if (trigger == false) {
				return;
			}

			// Counting stops once the timer drops below zero. Explore needs it at zero or less, so
			// a triggered mine arms about 2 seconds later.
			if (safetyTimer >= 0f) {
				safetyTimer -= Time.deltaTime;
			}
		}

		public void Explore()
		{
			if (trigger == false) {
				return;
			}

			if (safetyTimer > 0f) {
				return;
			}

			Destroy(gameObject,0.3f);

			GameObject smoke = Instantiate (Resources.Load ("Smoke"), this.transform.position, Quaternion.identity) as GameObject;
			Destroy (smoke, 6);

			GameObject effect = Instantiate (Resources.Load ("Explosion"), this.transform.position, Quaternion.identity) as GameObject;
			effect.transform.localScale = new Vector3 (4f, 4f, 4f);
			if (this.name == "BigMine") {
				effect.transform.localScale = new Vector3 (7f, 7f, 7f);
			}
			Destroy (effect, 6);

			main.playSound (main.se34);

			float explosiveRange = 2f;
			if (this.name == "BigMine") {
				explosiveRange = 6f;
			}
			//半径内の人に
			for (int i = 0; i < Main.ch.Count; i++) {
				if (Main.ch [i] == null) {
					continue;
				} 

				float dist = Vector3.Distance (Main.ch [i].transform.position, this.transform.position);
				// Strength falls with distance as 80 - dist*5: 80 at the centre, 70 at 2 units,
				// and 50 at a BigMine's 6-unit edge.
				if (dist <= explosiveRange) {
					if (Main.chcc [i].playerTorso == null) {
						continue;
					}
					//死んでいれば
					if (Main.chcc[i].isDead) {
						Main.chcc [i].playerTorso.GetComponent<Rigidbody> ().AddForce (Vector3.up * (80 - dist * 5), ForceMode.Impulse);
					} else {
						//爆発
						Main.chcc [i].getDamage (2, Main.chcc [i].playerTorso.name, Main.ch [i].transform.position, -Main.ch [i].transform.forward,  (int)(80 - dist * 5), 150);

						if (i == 2) {
							Main.chcc [2].clearMurderNo (2);
							Main.isGameOver = true;
							main.playBGM (main.se20);
						}
					}
				}
			}
		}

		private Main main;
		public bool trigger;
		public float safetyTimer = 2f;
	}
}
