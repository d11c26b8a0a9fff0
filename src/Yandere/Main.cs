/*
 * Runs the scene's central controller. On start it picks English or Japanese, loads a
 * comma-separated translation table, and restores or creates an XML settings record holding a
 * random unique ID and a chat room number. It then caches the character objects and their
 * CharaControl components in shared static lists. Every network call is an HTTP GET made through
 * WWW in a coroutine, bounded by the same 5-second CheckTimeOut wait. Replies are either just
 * logged or fed back into the characters, the lottery state and the chat text. Choosing a chat
 * room starts ChatUpdateNow, which polls chat text, the user list and this client's command file
 * once a second for 100 rounds.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using iRobi;

namespace Yandere
{
	public partial class Main:MonoBehaviour
	{
		/// <summary>
		/// Static so other classes can reach the characters; Start replaces both lists with new
		/// ones, so a reference taken before Start still points at the old empty list.
		/// </summary>
		public static List<GameObject> ch = new List<GameObject> ();
		/// <summary>
		/// Filled in the same order as ch, so index i in both lists is the same character;
		/// CmdUpdate relies on this when it checks a gaze index against ch and a move index against
		/// chcc.
		/// </summary>
		public static List<CharaControl> chcc = new List<CharaControl> ();
		/// <summary>
		/// True for every system language other than Japanese.
		/// </summary>
		public static bool English;
		public static bool isGameOver;

		public string server = "http://almetix.com";
		public GameObject[] characters;
		public int reimuNo;
		public Text text1;
		public Text text2;
		public Scrollbar scrollbar;
		public InputField ChatNameField;
		public InputField GhostNameField;
		public AudioClip se20;
		public AudioClip se34;

		/// <summary>
		/// getItemNo numbers foods from 0, weapons from 100 and items from 200; with weapons and
		/// items empty, only the five foods can match, e.g. "Sushi" gives 3.
		/// </summary>
		string[] foods = { "Hamburger", "Potato", "Ramune", "Sushi", "Takoyaki" };
		string[] weapons = { };
		string[] items = { };

		List<string[]> multiLangRows = new List<string[]> ();
		public Dictionary<string, string> MultiLang = new Dictionary<string, string> ();

		/// <summary>
		/// kujiNumber holds the last guess sent by webBuyKuji so the reply text can quote it;
		/// kujiPrize comes from HttpGetKujiPrize and stays 0 if that request fails.
		/// </summary>
		string kujiRet;
		string kujiNumber;
		int kujiPrize;

		public Env env1;

		void Start()
		{
			English = Application.systemLanguage != SystemLanguage.Japanese;
			loadMultiLang ();

			// An existing settings file is read back; otherwise a new record gets a 32-hex-digit
			// GUID (format "N" has no hyphens) and is saved at once, so later runs reuse the same
			// ID.
			if (File.Exists (envPath ())) {
				using (var sr = new StreamReader (envPath ())) {
					env1 = (Env)new XmlSerializer (typeof(Env)).Deserialize (sr);
				}
			} else {
				env1 = new Env ();
				env1.uniqueStr = Guid.NewGuid ().ToString ("N");
				envSave ();
			}

			// chcc gets GetComponent for each character in order, so a character without a
			// CharaControl leaves a null entry at its index.
			ch = new List<GameObject> (characters);
			chcc = ch.Select (c => c.GetComponent<CharaControl> ()).ToList ();

			// Both calls only start coroutines, so Start returns before any reply arrives.
			webGetKujiNumber ();
			StartCoroutine (remoteCommand ());
		}

		static string envPath()
		{
			return Path.Combine (Application.persistentDataPath, "env.xml");
		}

		public void envSave()
		{
			using (var sw = new StreamWriter (envPath ())) {
				new XmlSerializer (typeof(Env)).Serialize (sw, env1);
			}
		}

		public void playSound(AudioClip clip)
		{
			// PlayOneShot layers the clip over whatever is playing, while playBGM replaces the
			// source's clip and restarts it.
			GetComponent<AudioSource> ().PlayOneShot (clip);
		}

		public void playBGM(AudioClip clip)
		{
			AudioSource source = GetComponent<AudioSource> ();
			source.clip = clip;
			source.Play ();
		}

		/// <summary>
		/// Menus 8, 10 and 11 set cosNo, hairNo and megane on the character at index 2. Menu 13
		/// saves the room number and clears text1, so the size that ChatUpdate sends starts again
		/// at 0. Each room change starts another ChatUpdateNow alongside any that are still
		/// running.
		/// </summary>
		void onButtonClick(int menu, int no)
		{
			if (menu == 8) {
				chcc [2].cosNo = no;
			} else if (menu == 10) {
				chcc [2].hairNo = no;
			} else if (menu == 11) {
				chcc [2].megane = no;
			} else if (menu == 13) {
				env1.chatRoomNo = no;
				envSave ();
				text1.text = "";
				StartCoroutine (ChatUpdateNow ());
			}
		}

		/// <summary>
		/// Each line is split on commas: column 0 is the key, column 1 the value, and any later
		/// columns are ignored. Literal backslash-n pairs become real newlines, and a repeated key
		/// keeps its last value. Each line needs at least one comma, or index 1 is out of range.
		/// </summary>
		void loadMultiLang()
		{
			int cnt = 0;

			var textAsset = Resources.Load ("MultiLang") as TextAsset;

			StringReader sr = new StringReader(textAsset.text);
			while (sr.Peek() > -1)
			{
				string multitxt = sr.ReadLine();
				multiLangRows.Add (multitxt.Split (',')) ;
				multiLangRows[cnt][0]=multiLangRows[cnt][0].Replace("\\n","\n");
				multiLangRows[cnt][1]=multiLangRows[cnt][1].Replace("\\n","\n");

				MultiLang[multiLangRows[cnt][0]]=multiLangRows[cnt][1];
				cnt++;
			}

		}

		int getItemNo(string name)
		{
			for (int i = 0; i < foods.Length; i++) {
				if (foods [i] == name)
					return i;
			}

			for (int i = 0; i < weapons.Length; i++) {
				if (weapons [i] == name)
					return 100 + i;
			}

			for (int i = 0; i < items.Length; i++) {
				if (items [i] == name)
					return 200 + i;
			}

			return -1;
		}

		/// <summary>
		/// Must be run with StartCoroutine. Type 0 fires five RainbowSmall bursts at 0, 8, 11, 19
		/// and 21 seconds. Every other type fires eight DropRedBlue bursts: one at 0, two at 5,
		/// three at 7, and one each at 13 and 14 seconds. All offsets are relative to pos.
		/// </summary>
		public IEnumerator doFireWorks(int type, Vector3 pos)
		{
			string name;

			if(type==0){		
				name = "RainbowSmall";
				doFireWorks (name,pos);
				yield return new WaitForSeconds (8f);
				doFireWorks (name,pos+new Vector3(0,1f,0));
				yield return new WaitForSeconds (3f);
				doFireWorks (name,pos+new Vector3(-1f,2f,0));
				yield return new WaitForSeconds (8f);
				doFireWorks (name,pos+new Vector3(1f,2f,0));
				yield return new WaitForSeconds (2f);
				doFireWorks (name,pos+new Vector3(0,1.5f,0));
			}else{
				name = "DropRedBlue";
				doFireWorks (name,pos);
				yield return new WaitForSeconds (5f);

				doFireWorks (name,pos+new Vector3(-0.5f,0.5f,0));
				doFireWorks (name,pos+new Vector3(0.5f,0.5f,0));
				yield return new WaitForSeconds (2f);

				doFireWorks (name,pos+new Vector3(-1f,1f,0));
				doFireWorks (name,pos+new Vector3(0,1f,0));
				doFireWorks (name,pos+new Vector3(1f,1f,0));
				yield return new WaitForSeconds (6f);

				doFireWorks (name,pos+new Vector3(-1f,1.5f,0));
				yield return new WaitForSeconds (1f);
				doFireWorks (name,pos+new Vector3(1f,1.5f,0));


			}

			yield return null;
		}

		/// <summary>
		/// Spawns the prefab at Resources path "FireWorks/" plus name, strips the "(Clone)" suffix
		/// from its name and destroys it after 15 seconds.
		/// </summary>
		void doFireWorks(string name, Vector3 pos){
			GameObject obj=(GameObject)Instantiate(Resources.Load("FireWorks/"+name), pos, Quaternion.identity); 
			obj.name = obj.name.Replace ("(Clone)", string.Empty);
			Destroy (obj,15f);
		}

		public void webPosSendNow(string name)
		{
			// Sends x, y, z and the y rotation of the character at index 2, followed by sex,
			// hairNo, cosNo, megane, isItemHave and speed, all joined by commas. "N1" rounds to
			// one decimal using the current culture's separators, e.g. 12.34 becomes 12.3.
			string str=ch [2].transform.position.x.ToString("N1") + "," + ch [2].transform.position.y.ToString("N1") + "," + ch [2].transform.position.z.ToString("N1") + "," + ch[2].transform.eulerAngles.y.ToString("N1");
			str +=","+chcc [2].sex+ "," + chcc [2].hairNo + "," + chcc [2].cosNo+","+chcc [2].megane + "," + chcc [2].isItemHave + "," + chcc [2].speed.ToString("N1");
			webPosSend (name, str);
		}

		public void webChat(string name, string text)
		{
			// Only the parts are URL-escaped; the literal "<>" between name and uniqueStr:text
			// stays unescaped as the separator.
			StartCoroutine(HttpGet2(server + "/share.cgi?act=add&no=" + env1.chatRoomNo + "&val=" + WWW.EscapeURL(name) + "<>" + WWW.EscapeURL(env1.uniqueStr + ":" + text)));
		}

		public void webPosSend(string name, string pos)
		{
			StartCoroutine(HttpGet(server + "/share.cgi?act=pos&no=" + env1.chatRoomNo + "&val=" + WWW.EscapeURL(name + ":" + env1.uniqueStr) + "<>" + WWW.EscapeURL(pos)));
		}

		public void webCmdSend(string myName, string targetName, string text)
		{
			// Unlike the chat and position calls, this one carries no chat room number.
			StartCoroutine(HttpGet(server + "/share.cgi?act=set" + "&val=" + WWW.EscapeURL(myName + ":" + env1.uniqueStr) + "<>" + WWW.EscapeURL(targetName) + "<>" + WWW.EscapeURL(text)));
		}

		public void webBuyKuji(string value)
		{
			kujiNumber = value;
			// value is sent unescaped; the reply is handled by HttpGetKuji.
			StartCoroutine(HttpGetKuji(server + "/kuji.cgi?act=kuji" + "&val=" + value));
		}

		void webGetKujiNumber()
		{
			StartCoroutine(HttpGetKujiPrize(server + "/kuji.cgi?act=kuji3"));
		}

		public void webApi(string act,string key, string value)
		{
			// key goes into the URL unescaped and value escaped; webApiGet sends an empty value.
			StartCoroutine(HttpGet2(server + "/api.cgi?act=" + act + "&id=" + env1.uniqueStr + "&key=" + key + "&val=" + WWW.EscapeURL(value)));
		}


		public void webApiSet(string key, string value)
		{
			webApi ("set", key, value);
		}


		public void webApiInc(string key, int value)
		{
			webApi ("inc", key, value.ToString ());
		}


		public void webApiGet(string key)
		{
			webApi ("get", key, "");
		}


		/// <summary>
		/// Compares the reply against fixed strings. "upper" and "lower" cost 500 money. An exact
		/// match with the winning string, including its three NUL characters, adds 2000 plus
		/// kujiPrize times 100; with kujiPrize 5 that adds 2500, which the Japanese text shows,
		/// while the English text shows 25. Any other reply only shows a failure message.
		/// </summary>
		private IEnumerator HttpGetKuji(string url)
		{
			Debug.Log (url);
			WWW www = new WWW(url);
			yield return StartCoroutine(CheckTimeOut( www, 5.0f ));
			if (www.isDone && www.error == null)
			{
				kujiRet = www.text;
				if(English){
					if (kujiRet == "upper") {
						kujiRet = "The answer is\nhigher than\n" +this.kujiNumber;
						chcc[2].money = chcc [2].money - 500;
					} else if (kujiRet == "lower") {
						kujiRet = "The answer is\nlower than\n" + this.kujiNumber;
						chcc[2].money = chcc [2].money - 500;
					} else if (kujiRet == "好\0\0\0") {
						kujiRet = "Correct!\nThe prize is $" + (20+this.kujiPrize);
						chcc[2].money = chcc [2].money+2000+(this.kujiPrize*100);
						chcc[this.reimuNo].anim.SetTrigger ("Joy");
					} else {
						kujiRet = "Failed" ;
					}

				}else{
					if (kujiRet == "upper") {
						kujiRet = "正解は\n" +this.kujiNumber + "より\nもっと上よ";
						chcc[2].money = chcc [2].money - 500;
					} else if (kujiRet == "lower") {
						kujiRet = "正解は\n" + this.kujiNumber + "より\nもっと下よ";
						chcc[2].money = chcc [2].money - 500;
					} else if (kujiRet == "好\0\0\0") {
						kujiRet = "正解！\n賞金" + (2000+(this.kujiPrize*100))+"円\nおめでとう";
						chcc[2].money = chcc [2].money+2000+(this.kujiPrize*100);
						chcc[this.reimuNo].anim.SetTrigger ("Joy");
					} else {
						kujiRet = "失敗" ;
					}
				}

				// After the reply is spoken, kujiTimer2 is set to the current epoch seconds plus
				// 3600 and saved. The character at index 2 gets wait and isKuji released after 3
				// seconds, and the one at reimuNo 5 seconds later. On an error or timeout, none of
				// these flags are touched.
				chcc [this.reimuNo].showTalkText (kujiRet);
				System.DateTime epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
				long timestamp = (long)(System.DateTime.Now - epochStart).TotalSeconds;
				env1.kujiTimer2=timestamp+3600;
				envSave ();

				yield return new WaitForSeconds(3.0f);
				chcc [2].wait = false;
				chcc[2].isKuji=false;
				yield return new WaitForSeconds(5.0f);
				chcc [this.reimuNo].wait=false;
				chcc[this.reimuNo].isKuji=false;
				Debug.Log("webApi success:" + www.text);
			}else{
				Debug.Log("webApi error:" + www.error);
			}
		}


		private IEnumerator HttpGetKujiPrize(string url)
		{
			Debug.Log (url);
			WWW www = new WWW(url);
			yield return StartCoroutine(CheckTimeOut( www, 5.0f ));
			if (www.isDone && www.error == null)
			{
				// The reply must be a plain integer; otherwise int.Parse throws and text1 is never
				// set. With 5, the text reads 25 USD in English and 2000 plus 500, i.e. 2500 yen,
				// in Japanese.
				kujiPrize = int.Parse (www.text);
				if (English) {
					text1.text = "The prize this time is " + (20 + this.kujiPrize) + "USD !\n<Pack Hamburger \nPack French Fries \nPack Floatingesse \nPack Rolling Fish \nPack Takoyaki>";
				}else{
					text1.text = "今回のくじの賞品は " + (2000+(this.kujiPrize*100)) + "円 だよ！\n<ハンバーガー\nフライドポテト\nラムネ\n回る寿司\nタコ焼き>" ;
				}
			}else{
				Debug.Log("webApi error:" + www.error);
			}
		}

		/// <summary>
		/// HttpGet logs the URL on success, while HttpGet2 logs the response body.
		/// </summary>
		IEnumerator HttpGet(string url)
		{
			var www = new WWW(url);
			yield return StartCoroutine(CheckTimeOut( www, 5.0f ));
			if (www.isDone && www.error == null)
			{
				Debug.Log(url + ":success");
			}
			else
			{
				Debug.Log(url + ":" + www.error);
			}
		}

		private IEnumerator HttpGet2(string url)
		{
			Debug.Log (url);
			WWW www = new WWW(url);
			yield return StartCoroutine(CheckTimeOut( www, 5.0f ));
			if (www.isDone && www.error == null)
			{
				Debug.Log("webApi success:" + www.text);
			}else{
				Debug.Log("webApi error:" + www.error);
			}
		}


		/// <summary>
		/// Only waits: on timeout it logs and stops, leaving isDone false, so each caller's isDone
		/// check sends it down the error branch.
		/// </summary>
		private IEnumerator CheckTimeOut( WWW www, float timeout )
		{
			float requestTime = Time.time;
			while (!www.isDone)           
			{
				if (Time.time - requestTime > timeout)
				{
					Debug.Log(www.url + ":timeout");
					break;
				}
				yield return null;
			}
		}


		/// <summary>
		/// Each round starts the three polls without waiting for them, so a slow reply can overlap
		/// with the next round; 100 rounds one second apart cover roughly 100 seconds.
		/// </summary>
		IEnumerator ChatUpdateNow()
		{
			for (int i = 0; i < 100; i++) {

				StartCoroutine (ChatUpdate ());
				StartCoroutine(UserUpdate());

				StartCoroutine(CmdUpdate());

				yield return new WaitForSeconds (1.0f);


			}
		}

		IEnumerator CmdUnsetUpdateNow(string text)
		{
			// Sends the received command text back with act=unset so that the same command is not
			// read again.
			webApi ("unset", "cmd", text);
			yield return null;
		}

		/// <summary>
		/// The "new" check sends text1's current length as size. Any reply other than empty or the
		/// two error markers starts another ChatUpdate at once, so the chain keeps running while
		/// data arrives, and then fetches the stream.
		/// </summary>
		IEnumerator ChatUpdate()
		{
			var www = new WWW(server + "/shareText.cgi?act=new&no=" + env1.chatRoomNo + "&size=" + (text1.text.Length));
			yield return StartCoroutine(CheckTimeOut( www, 5.0f ));
			if (www.isDone && www.error == null)
			{
				if (www.text != "" && www.text != "RESET ERROR" && www.text != "STREAM DATA ERROR")
				{
					StartCoroutine(ChatUpdate());
					var www2 = new WWW(server + "/shareText.cgi?act=stream&no=" + env1.chatRoomNo + "&size=" + (text1.text.Length));
					yield return StartCoroutine(CheckTimeOut( www2, 5.0f ));
					if (www2.isDone && www2.error == null)
					{
						if (www2.text != "" && www2.text != "RESET ERROR" && www2.text != "STREAM DATA ERROR")
						{
							DateTime epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);

							// The received text is appended to text1 and split on '\n', and text1
							// is then emptied without the lines being written back. Each line must
							// start with epoch seconds followed by ':'. With now at 1000,
							// "996:..." (4 seconds old) goes to Chat.Request and "990:..." is
							// dropped; a non-numeric prefix is skipped.
							string txt=text1.text+www2.text;
							string[] lines=txt.Split ("\n" [0]);
							long timestamp = (long)(System.DateTime.UtcNow - epochStart).TotalSeconds;
							text1.text = "";
							for (int i = 0; i < lines.Length; i++) {
								var s = lines[i];
								if (s == "")
								{
									continue;
								}
								var vals = s.Split(new[] { ':' }, 2);
								long time;
								if (!long.TryParse(vals[0], out time))
								{
									continue;
								}
								var diff=timestamp-time;


								if ( diff<= 6) {

									Chat.Request(chcc, lines[i]);
								}
							}
						}

					}else{
						Debug.Log("chatUpdate error2:" + www2.error);
					}
				}
			}else{
				Debug.Log("chatUpdate error:" + www.error);
			}


		}

		IEnumerator UserUpdate()
		{
			var www = new WWW(server + "/user.cgi?act=users&no=" + env1.chatRoomNo);
			yield return StartCoroutine(CheckTimeOut( www, 5.0f ));
			if (www.isDone && www.error == null)
			{
				if (www.text != "" && www.text != "stream failure")
				{
					// Each non-empty line loses its first comma-separated field, and the rest goes
					// to both Chat.Login and Chat.Logout, so one line can trigger both. The log in
					// text2 is written only when the last character's AudioListener is enabled.
					string[] lines=www.text.Split ("\n" [0]);
					for (int i = 0; i < lines.Length; i++) {

						var s = lines[i];
						if (s == "")
						{
							continue;
						}
						var vals = s.Split(new[] { ',' });
						var data = vals.Skip(1).ToArray();

						if(Chat.Login(chcc, data))
						{
							if (chcc [ch.Count-1].GetComponent<AudioListener> ().enabled == true) {
								text2.text+="<=ログイン\n";
								scrollbar.value=0;
							}

							Configs.saveAble = true;

						}

						if(Chat.Logout(chcc, data))
						{

							if (chcc [ch.Count-1].GetComponent<AudioListener> ().enabled == true) {
								text2.text+="ログアウト=>\n";
								scrollbar.value=0;
							}

							Configs.saveAble = true;

						}

					}
				}
			}
			else
			{
				Debug.Log(www.url + ":" + www.error);
			}
		}

		IEnumerator CmdUpdate()
		{
			// Reads this client's command file by its unique ID; an empty reply ends the coroutine
			// before the unset request is sent.
			var www = new WWW(server + "/wire/"+ env1.uniqueStr + ".cmd");
			yield return StartCoroutine(CheckTimeOut( www, 5.0f ));
			if (www.isDone && www.error == null)
			{

				if (www.text != "stream failure")
				{
					string str=www.text;
					if (str == "") {
						yield break;


					}
					StartCoroutine(CmdUnsetUpdateNow(str));
					if (str != "") {

						// Newlines are removed and underscores become spaces, so commands are
						// separated by spaces or underscores, and each command's fields by ':'.
						str = str.Replace ("\n", "");
						str = str.Replace ("_", " ");


						string[] arr=str.Split(' ');

						var cList=new List<string[]>();

						for (int ss = 0; ss < arr.Length; ss++) {
							string[] sarr=arr[ss].Split(':');
							cList.Add (sarr);

						}
						for (int i = 0; i < cList.Count; i++) {
							string[] c = cList [i];
							int no, gaze, move;
							// A command needs at least three fields, "status" in field 1 and a
							// valid chcc index in field 0; otherwise it is skipped.
							if (c.Length < 3 || c [1] != "status" || !tryGetIndex (c, 0, chcc, out no)) {
								continue;
							}

							// A character whose cosCrazy is 2 reads gaze and move from fields 2
							// and 3 whatever the mode. Otherwise field 2 picks the mode, e.g.
							// "0:status:1:2:3" makes chcc[0] look at ch[2] and move to chcc[3]
							// aggressively.
							if (chcc [no].cosCrazy == 2) {
								if (tryGetIndex (c, 2, ch, out gaze) && tryGetIndex (c, 3, chcc, out move)) {
									chcc [no].gazeTarget = ch [gaze].transform;
									chcc [no].moveTarget = chcc [move];
								}
							} else if (c [2] == "-1") {
								chcc [no].moveTarget = null;
								chcc [no].aggressive = false;

							} else if (c [2] == "1") {
								if (tryGetIndex (c, 3, ch, out gaze) && tryGetIndex (c, 4, chcc, out move)) {
									chcc [no].gazeTarget = ch [gaze].transform;
									chcc [no].moveTarget = chcc [move];
									chcc [no].aggressive = true;
								}
							} else if (c [2] == "2") {

								if (tryGetIndex (c, 4, chcc, out move)) {
									chcc [no].moveTarget = chcc [move];
									chcc [no].aggressive = false;
								}
							} else if (c [2] == "100") {
								if (c.Length > 3) {
									chcc [no].anim.SetTrigger (c [3]);
								}

							} else {
								if (tryGetIndex (c, 3, ch, out gaze) && tryGetIndex (c, 4, chcc, out move)) {
									chcc [no].gazeTarget = ch [gaze].transform;
									chcc [no].moveTarget = chcc [move];
									chcc [no].aggressive = false;
								}
							}

						}
					}


				}
			}
			else
			{
				Debug.Log(www.url + ":" + www.error);
			}
		}

		/// <summary>
		/// Returns true only when field pos exists, parses as an int and lies in 0 to Count-1; e.g.
		/// "5" against four entries returns false.
		/// </summary>
		private static bool tryGetIndex(string[] fields, int pos, ICollection list, out int index)
		{
			index = -1;
			return pos < fields.Length && int.TryParse (fields [pos], out index) && index >= 0 && index < list.Count;
		}

		/// <summary>
		/// Parameterless wrappers, one per button value: costumes 2–10 and 15–62, hair and megane
		/// 1–3, chat rooms 1–4.
		/// </summary>
		void onButtonClick8_2() { onButtonClick(8, 2); }
		void onButtonClick8_3() { onButtonClick(8, 3); }
		void onButtonClick8_4() { onButtonClick(8, 4); }
		void onButtonClick8_5() { onButtonClick(8, 5); }
		void onButtonClick8_6() { onButtonClick(8, 6); }
		void onButtonClick8_7() { onButtonClick(8, 7); }
		void onButtonClick8_8() { onButtonClick(8, 8); }
		void onButtonClick8_9() { onButtonClick(8, 9); }
		void onButtonClick8_10() { onButtonClick(8, 10); }
		void onButtonClick8_15() { onButtonClick(8, 15); }
		void onButtonClick8_16() { onButtonClick(8, 16); }
		void onButtonClick8_17() { onButtonClick(8, 17); }
		void onButtonClick8_18() { onButtonClick(8, 18); }
		void onButtonClick8_19() { onButtonClick(8, 19); }
		void onButtonClick8_20() { onButtonClick(8, 20); }
		void onButtonClick8_21() { onButtonClick(8, 21); }
		void onButtonClick8_22() { onButtonClick(8, 22); }
		void onButtonClick8_23() { onButtonClick(8, 23); }
		void onButtonClick8_24() { onButtonClick(8, 24); }
		void onButtonClick8_25() { onButtonClick(8, 25); }
		void onButtonClick8_26() { onButtonClick(8, 26); }
		void onButtonClick8_27() { onButtonClick(8, 27); }
		void onButtonClick8_28() { onButtonClick(8, 28); }
		void onButtonClick8_29() { onButtonClick(8, 29); }
		void onButtonClick8_30() { onButtonClick(8, 30); }
		void onButtonClick8_31() { onButtonClick(8, 31); }
		void onButtonClick8_32() { onButtonClick(8, 32); }
		void onButtonClick8_33() { onButtonClick(8, 33); }
		void onButtonClick8_34() { onButtonClick(8, 34); }
		void onButtonClick8_35() { onButtonClick(8, 35); }
		void onButtonClick8_36() { onButtonClick(8, 36); }
		void onButtonClick8_37() { onButtonClick(8, 37); }
		void onButtonClick8_38() { onButtonClick(8, 38); }
		void onButtonClick8_39() { onButtonClick(8, 39); }
		void onButtonClick8_40() { onButtonClick(8, 40); }
		void onButtonClick8_41() { onButtonClick(8, 41); }
		void onButtonClick8_42() { onButtonClick(8, 42); }
		void onButtonClick8_43() { onButtonClick(8, 43); }
		void onButtonClick8_44() { onButtonClick(8, 44); }
		void onButtonClick8_45() { onButtonClick(8, 45); }
		void onButtonClick8_46() { onButtonClick(8, 46); }
		void onButtonClick8_47() { onButtonClick(8, 47); }
		void onButtonClick8_48() { onButtonClick(8, 48); }
		void onButtonClick8_49() { onButtonClick(8, 49); }
		void onButtonClick8_50() { onButtonClick(8, 50); }
		void onButtonClick8_51() { onButtonClick(8, 51); }
		void onButtonClick8_52() { onButtonClick(8, 52); }
		void onButtonClick8_53() { onButtonClick(8, 53); }
		void onButtonClick8_54() { onButtonClick(8, 54); }
		void onButtonClick8_55() { onButtonClick(8, 55); }
		void onButtonClick8_56() { onButtonClick(8, 56); }
		void onButtonClick8_57() { onButtonClick(8, 57); }
		void onButtonClick8_58() { onButtonClick(8, 58); }
		void onButtonClick8_59() { onButtonClick(8, 59); }
		void onButtonClick8_60() { onButtonClick(8, 60); }
		void onButtonClick8_61() { onButtonClick(8, 61); }
		void onButtonClick8_62() { onButtonClick(8, 62); }
		void onButtonClick10_1() { onButtonClick(10, 1); }
		void onButtonClick10_2() { onButtonClick(10, 2); }
		void onButtonClick10_3() { onButtonClick(10, 3); }
		void onButtonClick11_1() { onButtonClick(11, 1); }
		void onButtonClick11_2() { onButtonClick(11, 2); }
		void onButtonClick11_3() { onButtonClick(11, 3); }
		void onButtonClick13_1() { onButtonClick(13, 1); }
		void onButtonClick13_2() { onButtonClick(13, 2); }
		void onButtonClick13_3() { onButtonClick(13, 3); }
		void onButtonClick13_4() { onButtonClick(13, 4); }

	}
}
