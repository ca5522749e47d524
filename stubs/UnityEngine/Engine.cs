// Stand-in for the Unity player: the frame loop that calls the scripts' messages in Unity's order,
// scene loading, and the typed commands (taps, keys, waits, contacts) that take the place of a
// player's touches and the physics engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine {

	public static class Engine {

		/// <summary>
		/// Builds each scene's objects, by build index.
		/// </summary>
		public static Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		public static bool quit;
		internal static readonly List<GameObject> roots = new List<GameObject> ();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject> ();
		internal static readonly List<GameObject> destroying = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static int? loading;
		internal static int frame;

		const float frameLength = 0.1f;

		/// <summary>
		/// Clears what a previous start left, loads the scene and runs its first frame.
		/// </summary>
		public static void Start (int scene) {
			foreach (GameObject root in roots.ToList ()) {
				DestroyNow (root);
			}
			coroutines.Clear ();
			Time.timeScale = 1;
			quit = false;
			loading = scene;
			Load ();
			Frame ();
		}

		/// <summary>
		/// Runs one typed command, followed by one frame (or, for wait, by that many seconds of
		/// frames).
		/// </summary>
		public static void Command (string line) {
			string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) {
				return;
			}
			int frames = 1;
			switch (word [0]) {
			case "tap":
				Button button = Named (word [1])?.GetComponent<Button> ();
				if (button == null) {
					return;
				}
				button.onClick.Invoke ();
				break;
			case "key":
				if (!Enum.TryParse (word [1], out Input.down)) {
					Console.WriteLine ("no key " + word [1]);
					return;
				}
				break;
			case "wait":
				frames = (int)Math.Round (float.Parse (word [1], CultureInfo.InvariantCulture) / frameLength);
				break;
			case "trigger":
			case "collide":
				GameObject a = Named (word [1]), b = Named (word [2]);
				if (a == null || b == null) {
					return;
				}
				if (word [0] == "trigger") {
					// Here only one side gets the message: the trigger object's scripts for
					// trigger, and the first object's scripts for collide. Unity sends it to both
					// objects.
					Send (b, "OnTriggerEnter", a.GetComponent<Collider> ());
				} else {
					Send (a, "OnCollisionEnter", new Collision { gameObject = b });
				}
				break;
			case "screen":
				foreach (GameObject root in roots) {
					Print (root.transform, "");
				}
				break;
			default:
				Console.WriteLine ("unknown command " + word [0]);
				return;
			}
			for (int i = 0; i < frames && !quit; i++) {
				Frame ();
			}
		}

		static GameObject Named (string name) {
			GameObject g = GameObject.Find (name);
			if (g == null) {
				Console.WriteLine ("no active " + name);
			}
			return g;
		}

		static void Print (Transform t, string indent) {
			if (!t.gameObject.activeSelf) {
				return;
			}
			string line = indent + t.gameObject.name;
			if (t.GetComponent<Text> () != null) {
				line += " \"" + t.GetComponent<Text> ().text + "\"";
			}
			if (t.position != default) {
				line += " at " + t.position;
			}
			if (t.localEulerAngles.y != 0) {
				line += " yaw " + t.localEulerAngles.y;
			}
			Console.WriteLine (line);
			foreach (Transform child in t) {
				Print (child, indent + "  ");
			}
		}

		/// <summary>
		/// One frame in Unity's order: Awake, Start, Update, coroutines, deferred destroys, then
		/// a pending scene load.
		/// </summary>
		static void Frame () {
			frame++;
			// Every frame advances by a fixed 0.1 s times timeScale, unlike Unity, where deltaTime
			// is the measured frame time. So wait 1 runs ten frames, and timeScale 0 stops
			// Time.time.
			Time.deltaTime = frameLength * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Scripts ().Where (b => !b.awoken)) {
				if (b.gameObject.activeInHierarchy) {
					b.awoken = true;
					// Here Awake runs at the start of the next frame, unlike Unity, which calls it
					// inside AddComponent on an active object.
					Call (b, "Awake");
				}
			}
			foreach (MonoBehaviour b in Scripts ().Where (b => !b.started)) {
				if (b.gameObject.activeInHierarchy) {
					b.started = true;
					Call (b, "Start");
				}
			}
			foreach (MonoBehaviour b in Scripts ().Where (b => b.started)) {
				if (b.gameObject.activeInHierarchy) {
					Call (b, "Update");
				}
			}
			foreach (Coroutine c in coroutines.ToList ()) {
				// Here only destruction stops a coroutine, while Unity also stops it when its
				// object is deactivated.
				if (c.owner.destroyed) {
					coroutines.Remove (c);
				} else if (c.Ready ()) {
					c.Step ();
				}
			}
			foreach (GameObject g in destroying.ToList ()) {
				DestroyNow (g);
			}
			destroying.Clear ();
			Input.down = KeyCode.None;
			Load ();
		}

		static void Load () {
			if (loading == null) {
				return;
			}
			foreach (GameObject root in roots.ToList ()) {
				if (!kept.Contains (root)) {
					DestroyNow (root);
				}
			}
			Console.WriteLine ("[scene " + loading + "]");
			Action build = scenes [loading.Value];
			loading = null;
			build ();
		}

		internal static List<GameObject> Active () {
			List<GameObject> active = new List<GameObject> ();
			foreach (GameObject root in roots) {
				AddActive (root.transform, active);
			}
			return active;
		}

		static void AddActive (Transform t, List<GameObject> active) {
			if (t.gameObject.activeSelf) {
				active.Add (t.gameObject);
				foreach (Transform child in t) {
					AddActive (child, active);
				}
			}
		}

		static List<MonoBehaviour> Scripts () {
			return Active ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		internal static void DestroyNow (GameObject g) {
			if (g.destroyed) {
				return;
			}
			foreach (Transform child in g.transform) {
				DestroyNow (child.gameObject);
			}
			g.destroyed = true;
			foreach (Component c in g.components) {
				c.destroyed = true;
				if (c is MonoBehaviour b) {
					Call (b, "OnDestroy");
				}
			}
			g.transform.SetParent (null);
			roots.Remove (g);
			kept.Remove (g);
		}

		static void Send (GameObject g, string message, object argument) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ()) {
				Call (b, message, argument);
			}
		}

		/// <summary>
		/// Messages are found by name, private ones included.
		/// </summary>
		static void Call (MonoBehaviour b, string message, params object[] arguments) {
			MethodInfo method = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (b, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}
}
