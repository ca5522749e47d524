// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// MonoBehaviour and the components that the scripts use), just enough to run this project's
// scripts without Unity. The frame loop that drives them is in Engine.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) => !ReferenceEquals (o, null) && !o.destroyed;

		/// <summary>
		/// Deferred to the end of the frame: until then the object stays where it is.
		/// </summary>
		public static void Destroy (Object o) {
			Engine.destroying.Add ((GameObject)o);
		}

		public static void DestroyImmediate (Object o) {
			Engine.DestroyNow ((GameObject)o);
		}

		/// <summary>
		/// Keeps the root of the object's hierarchy when the next scene loads.
		/// </summary>
		public static void DontDestroyOnLoad (Object o) {
			Transform t = (o as GameObject ?? ((Component)o).gameObject).transform;
			while (t.parent != null) {
				t = t.parent;
			}
			Engine.kept.Add (t.gameObject);
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.roots.Add (this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this, name = name };
			components.Add (component);
			return component;
		}

		/// <summary>
		/// Active objects only, in the loaded scene and among the kept ones.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.Active ().FirstOrDefault (g => g.name == name);
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {

		public Vector3 position;
		public Vector3 localEulerAngles;
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent { get; private set; }

		public int childCount => children.Count;

		public Transform GetChild (int index) {
			return children [index];
		}

		public void SetParent (Transform p) {
			if (parent == null) {
				Engine.roots.Remove (gameObject);
			} else {
				parent.children.Remove (this);
			}
			parent = p;
			if (p == null) {
				Engine.roots.Add (gameObject);
			} else {
				p.children.Add (this);
			}
		}

		/// <summary>
		/// Every child, hidden ones included, copied so that the loop may change them.
		/// </summary>
		public IEnumerator GetEnumerator () {
			return children.ToList ().GetEnumerator ();
		}
	}

	public class MonoBehaviour : Component {

		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add (coroutine);
			coroutine.Step ();
			return coroutine;
		}
	}

	/// <summary>
	/// A running coroutine. It waits one frame on null, scaled time on WaitForSeconds, and another
	/// coroutine until that one ends.
	/// </summary>
	public class Coroutine {

		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		object wait;
		int frame;
		float time;

		internal bool Ready () {
			if (wait is Coroutine other) {
				return other.done;
			}
			if (wait is WaitForSeconds seconds) {
				// The small margin absorbs float rounding in the sum of frame lengths.
				return Time.time + 0.001f >= time + seconds.seconds;
			}
			return Engine.frame > frame;
		}

		internal void Step () {
			if (routine.MoveNext ()) {
				wait = routine.Current;
				frame = Engine.frame;
				time = Time.time;
			} else {
				done = true;
				Engine.coroutines.Remove (this);
			}
		}
	}

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Collider : Component {
	}

	public class Collision {

		public GameObject gameObject;
	}

	public class CanvasGroup : Component {

		public float alpha = 1;
	}

	public class AudioSource : Component {

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
			System.Console.WriteLine ("[audio] " + gameObject.name + " play");
		}

		public void Pause () {
			isPlaying = false;
			System.Console.WriteLine ("[audio] " + gameObject.name + " pause");
		}
	}
}

namespace UnityEngine.Advertisements {
}

namespace UnityEngine.Events {

	public delegate void UnityAction ();

	public class UnityEvent {

		UnityAction calls;

		public void AddListener (UnityAction call) {
			calls += call;
		}

		public void Invoke () {
			calls?.Invoke ();
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {

		public string text = "";
	}

	public class Button : Component {

		public Events.UnityEvent onClick = new Events.UnityEvent ();
	}
}
