namespace Yandere {
	/// <summary>
	/// The player's settings, which Main keeps in env.xml under Application.persistentDataPath.
	/// </summary>
	public class Env {
		public int chatRoomNo = 1;
		public string uniqueStr;
		public long kujiTimer2;
		public int ghostMax = 10;
	}
}
