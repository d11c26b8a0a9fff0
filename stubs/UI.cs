// Stand-in for Unity's UI (namespace UnityEngine.UI): the fields that the game's scripts read and set.
// The console stands in for the screen: each new text of a Text is printed there.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		string shown = "";

		public string text {
			get { return shown; }
			set {
				if (value != shown && value != "") {
					Debug.Log (name + ": " + (value.StartsWith (shown, System.StringComparison.Ordinal) ? value.Substring (shown.Length) : value));
				}
				shown = value;
			}
		}
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}
}
