// Stand-in for the Unity engine (namespace UnityEngine): only the members that the game's scripts call,
// each doing for the game what Unity's does. Engine.Frame and Engine.Reset are the stand-in's own: the
// host (the example, the tests) calls them to run frames and to empty the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();
		internal static readonly Stopwatch clock = Stopwatch.StartNew ();
		internal static int frameCount;
		static float lastFrame;

		/// <summary>Runs one frame: Start where it has not run, Update, the coroutines that may go on, the destroys that are due.</summary>
		public static void Frame ()
		{
			frameCount++;
			Time.deltaTime = Time.time - lastFrame;
			lastFrame = Time.time;
			// Only Start and Update are called, with no Awake, OnEnable or LateUpdate as in Unity.
			// Time.time comes from a running clock, so unlike Unity it changes during a frame.
			var behaviours = Walk (roots).SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
			foreach (var b in behaviours.Where (b => !b.started && b.enabled)) {
				b.started = true;
				Call (b, "Start", null);
			}
			foreach (var b in behaviours.Where (b => b.started && b.enabled && !b.destroyed)) {
				Call (b, "Update", null);
			}
			foreach (var c in coroutines.ToList ()) {
				if (c.owner.destroyed) {
					c.done = true;
				} else if (c.ready ()) {
					c.Step ();
				}
			}
			coroutines.RemoveAll (c => c.done);
			foreach (var d in destroys.Where (d => d.Value <= Time.time).ToList ()) {
				destroys.Remove (d);
				d.Key.Remove ();
			}
		}

		/// <summary>Empties the scene: its objects, coroutines and pending destroys.</summary>
		public static void Reset ()
		{
			roots.Clear ();
			coroutines.Clear ();
			destroys.Clear ();
		}

		internal static IEnumerable<GameObject> Walk (IEnumerable<GameObject> level)
		{
			return level.SelectMany (g => new[] { g }.Concat (Walk (g.transform.children.Select (t => t.gameObject))));
		}

		/// <summary>Calls a method, public or not, with no argument or with value; an exception is logged.</summary>
		internal static bool Call (MonoBehaviour b, string method, object value)
		{
			var m = b.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault (x => x.Name == method && x.GetParameters ().Length <= 1);
			if (m == null) {
				return false;
			}
			try {
				m.Invoke (b, m.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
			return true;
		}

		internal static Coroutine Start (MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			c.Step ();
			if (!c.done) {
				coroutines.Add (c);
			}
			return c;
		}

		internal static void Destroy (Object obj, float t)
		{
			destroys.Add (new KeyValuePair<Object, float> (obj, Time.time + t));
		}
	}

	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Unlike Unity, which copies the whole object, this gives a new empty GameObject named
		/// after the original plus (Clone). The overload below also ignores rotation.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			if (original == null) {
				throw new ArgumentException ("The Object you want to instantiate is null.");
			}
			return new GameObject (original.name + "(Clone)");
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var copy = (GameObject)Instantiate (original);
			copy.transform.position = position;
			return copy;
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			Engine.Destroy (obj, t);
		}

		internal virtual void Remove ()
		{
			destroyed = true;
		}

		/// <summary>
		/// Only this conversion treats a destroyed object as missing. == is not overloaded, so a
		/// destroyed object still compares unequal to null, unlike Unity.
		/// </summary>
		public static implicit operator bool (Object obj)
		{
			return obj != null && !obj.destroyed;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.roots.Add (this);
		}

		public Transform transform { get; private set; }

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>Finds an object by its path from a root object, such as "/Canvas/Chat".</summary>
		public static GameObject Find (string path)
		{
			IEnumerable<Transform> level = Engine.roots.Select (g => g.transform);
			Transform found = null;
			// Every name is taken as a path from a root, so a name without a slash finds only a
			// root object. Unity's Find searches the whole hierarchy for such a name.
			foreach (var part in path.TrimStart ('/').Split ('/')) {
				found = level.FirstOrDefault (t => t.name == part);
				if (found == null) {
					return null;
				}
				level = found.children;
			}
			return found.gameObject;
		}

		public void SendMessage (string methodName, object value)
		{
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ()) {
				received |= Engine.Call (b, methodName, value);
			}
			if (!received) {
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
			}
		}

		internal override void Remove ()
		{
			foreach (var g in Engine.Walk (new[] { this })) {
				g.destroyed = true;
				g.components.ForEach (c => c.destroyed = true);
			}
			transform.SetParent (null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		internal override void Remove ()
		{
			gameObject.components.Remove (this);
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Engine.Start (this, routine);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal Func<bool> ready;

		/// <summary>Runs the routine to its next yield and sets what it waits for.</summary>
		internal void Step ()
		{
			try {
				done = !routine.MoveNext ();
			} catch (Exception e) {
				Debug.Log (e);
				done = true;
			}
			if (done) {
				return;
			}
			var wait = routine.Current;
			if (wait is WaitForSeconds) {
				float until = Time.time + ((WaitForSeconds)wait).seconds;
				ready = () => Time.time >= until;
			} else if (wait is Coroutine) {
				ready = () => ((Coroutine)wait).done;
			} else {
				int frame = Engine.frameCount;
				ready = () => Engine.frameCount > frame;
			}
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parent;

		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);

		/// <summary>The direction the object faces, from its angle about the y axis.</summary>
		public Vector3 forward {
			get {
				double a = eulerAngles.y * Math.PI / 180;
				return new Vector3 ((float)Math.Sin (a), 0f, (float)Math.Cos (a));
			}
		}

		/// <summary>
		/// Positions are independent fields, so a child keeps its own position and does not follow
		/// its parent as it would in Unity.
		/// </summary>
		public void SetParent (Transform p)
		{
			if (parent != null) {
				parent.children.Remove (this);
			} else {
				Engine.roots.Remove (gameObject);
			}
			parent = p;
			if (p != null) {
				p.children.Add (this);
			} else if (!gameObject.destroyed) {
				Engine.roots.Add (gameObject);
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0f, 1f, 0f); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return a + -b; }

		public static Vector3 operator - (Vector3 a) { return a * -1f; }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static float Distance (Vector3 a, Vector3 b)
		{
			var d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString ()
		{
			return "(" + x.ToString ("F1") + ", " + y.ToString ("F1") + ", " + z.ToString ("F1") + ")";
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.clock.Elapsed.TotalSeconds; } }

		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>The file of Resources/ beside the build with that name and any extension: text for .txt, else a blank prefab.</summary>
		public static Object Load (string path)
		{
			var dir = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			var file = Directory.Exists (dir) ? Directory.GetFiles (dir, Path.GetFileName (path) + ".*").FirstOrDefault () : null;
			if (file == null) {
				return null;
			}
			if (file.EndsWith (".txt")) {
				return new TextAsset { name = Path.GetFileName (path), text = File.ReadAllText (file) };
			}
			// Any file but .txt gives a blank object with nothing beyond its Transform, not the
			// asset Unity would load.
			var prefab = new GameObject (Path.GetFileName (path));
			Engine.roots.Remove (prefab);
			return prefab;
		}
	}

	/// <summary>An HTTP GET, started at once.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient (new HttpClientHandler { UseProxy = false });
		readonly Task<string> request;

		public WWW (string url)
		{
			this.url = url;
			request = Get (url);
		}

		static async Task<string> Get (string url)
		{
			using (var response = await client.GetAsync (url)) {
				if (!response.IsSuccessStatusCode) {
					throw new HttpRequestException ((int)response.StatusCode + " " + response.ReasonPhrase);
				}
				return await response.Content.ReadAsStringAsync ();
			}
		}

		public string url { get; private set; }

		public bool isDone { get { return request.IsCompleted; } }

		public string error { get { return request.IsFaulted ? request.Exception.InnerException.Message : null; } }

		public string text { get { return request.Status == TaskStatus.RanToCompletion ? request.Result : ""; } }

		public static string EscapeURL (string s)
		{
			return WebUtility.UrlEncode (s);
		}
	}

	// Stand-ins of the animation, physics and audio devices: they keep what they were told and do nothing more.
	public class Animator : Behaviour
	{
		public string lastTrigger;

		public void SetTrigger (string name)
		{
			lastTrigger = name;
		}
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>An impulse on a body of mass 1.</summary>
		public void AddForce (Vector3 force, ForceMode mode)
		{
			velocity = velocity + force;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public AudioClip played;

		public void PlayOneShot (AudioClip clip)
		{
			played = clip;
		}

		public void Play ()
		{
			played = clip;
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public enum SystemLanguage { English, Japanese, Unknown }

	public static class Application
	{
		/// <summary>
		/// The working directory, not Unity's per-application data folder.
		/// </summary>
		public static string persistentDataPath { get { return Directory.GetCurrentDirectory (); } }

		public static SystemLanguage systemLanguage {
			get {
				var lang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
				return lang == "ja" ? SystemLanguage.Japanese : lang == "en" ? SystemLanguage.English : SystemLanguage.Unknown;
			}
		}
	}
}
