/*
 * Polls the server for remote commands in a coroutine that never ends, and handles "give" commands
 * aimed at this player by spawning a food prefab into the hand of chcc[2]. Each response line
 * holds a sender name, a target key and a command, separated by "<>". Once any item is given, a
 * request asks the server to unset this player's entry. The st enum of character states also sits
 * here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Yandere {
	public partial class Main : MonoBehaviour
	{

		public IEnumerator remoteCommand()
		{
			yield return null;
			while (true) {
				yield return new WaitForSeconds(4f);
				string url = server + "/share.cgi?act=cmd";
				WWW req = new WWW(url);
				// The request is not cancelled after 5 seconds, only abandoned, and the isDone
				// check below then skips the round.
				float timeout = Time.time + 5f;
				while (Time.time <= timeout && !req.isDone)
				{
					yield return null;
				}

				if (req.isDone && req.error == null && req.text != string.Empty) {
					string[] lines = req.text.Split ("\n"[0]);
					bool isSet = false;
					for (int i = 0; i < lines.Length; i++) {
						// Only the first env1.ghostMax lines are read, so with ghostMax 3 the
						// fourth line onward is ignored.
						if (i >= env1.ghostMax) {
							break;
						}
						string[] parts = lines [i].Split ("<>");
						// JKからコマンドを受け取る
						if (parts.Length >= 3 && parts[1] != string.Empty) {
							// The key is a name field's text, a colon and env1.uniqueStr, for
							// example "Foo:ab12"; either the chat name or the ghost name may
							// match.
							if( parts[1] == ChatNameField.text + ":" + env1.uniqueStr ||
							    parts[1] == GhostNameField.text + ":" + env1.uniqueStr    ) {
								// For "give,Apple", cmds[1] is "Apple", which feeds both getItemNo
								// and the resource path "foods/Apple".
								string[] cmds = parts[2].Split ("," [0]);
								if (cmds.Length >= 2) {
									int itemNo = getItemNo (cmds [1]);
									// A command is accepted only when chcc[2].holdItem is null and
									// the item number lies in 0..12. isSet is raised before the
									// prefab loads, so the unset request follows any accepted
									// command.
									if (cmds [0] == "give" && chcc [2].holdItem == null && itemNo >= 0 && itemNo <= 12) {
										isSet = true;
										//本文
										GameObject item = GameObject.Instantiate (Resources.Load ("foods/" + cmds [1])) as GameObject;
										if (item != null) {
											// Removes the "(Clone)" suffix that Instantiate adds,
											// so the item's name equals its resource name.
											item.name = item.name.Replace ("(Clone)", string.Empty); 
											chcc [2].holdItem = item;
											chcc [2].isItemHave = itemNo;
											chcc [2].itemEquipRightHand (chcc [2].holdItem);

											//メッセージ
											if (parts [0] == string.Empty) {
												if (English) {
													chcc [2].showMessage ("Anonymous gave you " + cmds [1]);
												} else {
													chcc [2].showMessage ("名無しより" + cmds [1] + "を受け取った");
												}
											} else if (English) {
												chcc [2].showMessage (parts [0] + " gave you " + cmds [1]);
											} else {
												chcc [2].showMessage (parts [0] + "より" + cmds [1] + "を受け取った");
											}

										}
									} 
								}
							}
						}
					}
					// The unset key uses the chat name when /Canvas/Chat exists, or else the ghost
					// name, and its reply is never awaited.
					if (isSet) {
						//取得した文字列の破棄
						if (GameObject.Find ("/Canvas/Chat")) {
							url = server + "/share.cgi?act=unset&val=" + WWW.EscapeURL (ChatNameField.text + ":" + env1.uniqueStr);
							req = new WWW (url);
						} else if (GameObject.Find ("/Canvas/Ghost")) {
							url = server + "/share.cgi?act=unset&val=" + WWW.EscapeURL (GhostNameField.text + ":" + env1.uniqueStr);
							req = new WWW (url);
						}
					}
				}
				req = null;
			}
		}

		/// <summary>
		/// Values are set explicitly, running 0 to 54 with no gaps, with idle set apart at 99.
		/// </summary>
		public enum st{
			freetime=0,    //自由行動
			escape=1,      //逃げる（野次馬）
			escape2=2,     //逃げる（殺人者）
			gotoAccident=3,//ケンカ現場に行く
			gotoCapture=4, //ケンカ現場から逃げる
			gotoLocker=5,  //ロッカーに行く
			gotoLocker2=6, //ロッカーから戻る
			gotoGate=7,    //下駄箱に行く
			gotoGate2=8,   //下駄箱から戻る
			toTennisClub=9,  //テニス部
			toSwimmingClub=10, //水泳部
			gotoClassRoom=11,	//部活を離れ、教室に行く
			gotoSchool=12,		//教室を離れ、カバンに行く
			afterSchool=13,		//下校
			finStudy=14,		//完全下校
			finStudyAll=15,		//完全下校（生徒全員）
			gotoShop=16,		//コンビニに行く
			waitShop=17,		//コンビニで店員待ち
			actToilet=18,     //トイレタイム！
			talking=19,			//雑談する
			FollowMe=20,		//付いてくる
			Call=21,			//誰かを呼ぶ
			zombie=22,      //ゾンビ
			toGameClub=23,   //ゲーム部
			home=24,		//家に帰る
			toKarateClub=25, //空手部
			gotoShop2=26,   //みんなでコンビニへ行く
			waitShop2=27,   //みんなでコンビニへ購入待ち
			attack=28,      //誰かを襲う
			toBaskeClub=29, //バスケ部
			allSchoolMeetings=30, //全校集会
			physicalMeasure=31, //身体測定
			home2=32,       //バイオ家に帰る
			sakura=33,      //さくらソフト
			cafe=34,        //メイド喫茶
			cafeMaid=35,    //メイド喫茶（メイド側）
			zombie2=36,    //ゾンビ（身体測定中）
			mensToilet=37, //男性トイレ
			library=38,    //図書部
			council=39,    //委員会
			sea=40,    //海
			bad=41,    //美化委員会
			reimu=42,    //霊夢2
			toMusicClub=43,   //音楽部
			toSoccerClub=44,   //サッカー部
			toCookingClub=45,  //料理部
			toGardeningClub=46,   //園芸部
			basement=47,    //地下
			catchball=48,   //拉致予定
			inBox=49,       //拉致中
			cleanSchool=50, //清掃委員会
			toBaseBallClub=51, //野球部
			shrine=52,    //神社
			sadouClub=53,    //茶道部
			barber=54,    //床屋
			idle=99,      //待機
		};
	}


}
