/*
 * Frees seats, toilets and chairs once the character in them walks away. Each GameObject array has
 * a parallel int array holding the Main.ch index of the occupant, or -1 when the slot is free.
 * Start marks every slot free and finds Main. Update then checks once a second and frees a slot
 * when its occupant is past that kind's distance limit. Nothing here assigns an occupant.
 */
using UnityEngine;

namespace Yandere {
	public class Main2 : MonoBehaviour {

		// Use this for initialization
		void Start () 
		{
			Debug.Log ("killer Main2 Awake");

			//mainを取得
			if (GameObject.Find ("/Main")) {
				// Without a /Main object, main stays null and Update never runs its checks.
				main = GameObject.Find ("/Main").GetComponent<Main> ();
			}

			for (int i = 0; i < libChairsOwn.Length; i++) {
				libChairsOwn [i] = -1;
			}

			for (int i = 0; i < mensToiletsOwn.Length; i++) {
				mensToiletsOwn [i] = -1;
			}

			for (int i = 0; i < CouncilChairsOwn.Length; i++) {
				CouncilChairsOwn [i] = -1;
			}

			for (int i = 0; i < SeaChairsOwn.Length; i++) {
				SeaChairsOwn [i] = -1;
			}
		}

		// Update is called once per frame
		void Update () 
		{
			if (main == null) {
				return;
			}

			// The timer starts at 1, so the first check comes about a second after start, then one
			// each second.
			if (timer > 0f) {
				timer -= Time.deltaTime;

				//更新を1秒に一回
				return;
			} else {
				timer = 1f;
			}

			//図書室で誰かが離れたら空席にする
			for (int i = 0; i < libChairsOwn.Length; i++) {
				if (libChairsOwn [i] >= 0) {
					// The limits are 1 unit for library and council chairs, 2 for toilets and 1.5
					// at the sea.
					float dist = Vector3.Distance (Main.ch [libChairsOwn [i]].transform.position, libChairs [i].transform.position);
					if (dist >= 1f) {
						libChairsOwn [i] = -1;
					}
				}
			}

			//男性トイレで誰かが離れたら空席にする
			for (int i = 0; i < mensToiletsOwn.Length; i++) {
				if (mensToiletsOwn [i] >= 0) {
					float dist = Vector3.Distance (Main.ch [mensToiletsOwn [i]].transform.position, mensToilets [i].transform.position);
					if (dist >= 2f) {
						mensToiletsOwn [i] = -1;
					}
				}
			}


			//委員会室で誰かが離れたら空席にする
			for (int i = 0; i < CouncilChairsOwn.Length; i++) {
				if (CouncilChairsOwn [i] >= 0) {
					float dist = Vector3.Distance (Main.ch [CouncilChairsOwn [i]].transform.position, CouncilChairs [i].transform.position);
					if (dist >= 1f) {
						CouncilChairsOwn [i] = -1;
					}
				}
			}

			//海で誰かが離れたら空席にする
			for (int i = 0; i < SeaChairsOwn.Length; i++) {
				if (SeaChairsOwn [i] >= 0) {
					float dist = Vector3.Distance (Main.ch [SeaChairsOwn [i]].transform.position, SeaChairs [i].transform.position);
					if (dist >= 1.5f) {
						SeaChairsOwn [i] = -1;
					}
				}
			}
		}

		Main main;

		public GameObject[] wayPoints;
		public GameObject[] libChairs;
		/// <summary>
		/// Each ...Own array must be no longer than its object array, since index i reads both.
		/// </summary>
		public int[]libChairsOwn;
		public GameObject[] mensToilets;
		public int[]mensToiletsOwn;
		public GameObject[] CouncilChairs;
		public int[]CouncilChairsOwn;
		public GameObject[] SeaChairs;
		public int[]SeaChairsOwn;
		private float timer = 1f;
	}
}
