// Stand-in for the Unity engine's player loop (not Unity): the host registers its level builders,
// loads a level and runs frames; the engine sends the scripts their messages, moves bodies, raises
// triggers, resumes coroutines and loads levels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
		}

		internal static List<GameObject> scene = new List<GameObject> ();
		static Dictionary<int, (string name, Action build)> levels = new Dictionary<int, (string name, Action build)> ();
		static List<Routine> routines = new List<Routine> ();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode> ();
		static bool building;
		static int frameCount;
		internal static int pendingLevel = -1;

		// The host's part.
		public static IEnumerable<GameObject> roots { get { return scene; } }

		public static void AddLevel (int index, string name, Action build) {
			levels[index] = (name, build);
		}

		public static void Press (KeyCode key) {
			pressed.Add (key);
		}

		// A new start of the program: the whole scene goes, and time and the keys start anew.
		public static void Reset () {
			foreach (GameObject g in scene.ToArray ())
				Object.Destroy (g);
			routines.Clear ();
			pressed.Clear ();
			pendingLevel = -1;
			Time.timeScale = 1;
			Time.time = 0;
			Application.quitCalled = false;
		}

		public static void Frame (float dt) {
			Input.keys = pressed;
			pressed = new HashSet<KeyCode> ();
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			frameCount++;
			foreach (MonoBehaviour m in Behaviours ())
				if (m.onEnabled && m.enabled && !m.started) {
					m.started = true;
					Send (m, "Start");
				}
			foreach (MonoBehaviour m in Behaviours ())
				if (m.onEnabled && m.enabled)
					Send (m, "Update");
			// Bodies move and triggers fire after every Update here, whereas Unity runs physics
			// and trigger messages before Update in a frame.
			foreach (Rigidbody2D body in Components<Rigidbody2D> ()) {
				body.velocity.y -= 9.81f * Time.deltaTime;
				body.transform.Translate (new Vector3 (body.velocity.x, body.velocity.y, 0) * Time.deltaTime);
			}
			Triggers ();
			foreach (Routine r in routines.ToArray ())
				if (r.frame < frameCount && Time.time >= r.until && routines.Contains (r))
					Step (r);
			if (pendingLevel >= 0)
				Load ();
			Input.keys.Clear ();
		}

		/// <summary>
		/// Any two enabled, overlapping boxes raise OnTriggerEnter2D here. Unity requires isTrigger
		/// and a Rigidbody2D for this, and it also sends OnTriggerStay2D and OnTriggerExit2D, which
		/// are never sent here.
		/// </summary>
		static void Triggers () {
			List<BoxCollider2D> boxes = Components<BoxCollider2D> ().FindAll (b => b.enabled);
			List<(BoxCollider2D, BoxCollider2D)> entered = new List<(BoxCollider2D, BoxCollider2D)> ();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					var pair = (boxes[i], boxes[j]);
					if (Overlap (pair) && !touching.Contains (pair))
						entered.Add (pair);
				}
			touching.UnionWith (entered);
			foreach (var pair in entered) {
				Enter (pair.Item1, pair.Item2);
				Enter (pair.Item2, pair.Item1);
			}
			// What the messages moved apart or switched off is no longer touching.
			touching.RemoveWhere (p => !p.Item1.enabled || !p.Item2.enabled || !p.Item1.gameObject.activeInHierarchy
				|| !p.Item2.gameObject.activeInHierarchy || !Overlap (p));
		}

		static bool Overlap ((BoxCollider2D, BoxCollider2D) p) {
			Vector3 a = p.Item1.transform.position, b = p.Item2.transform.position;
			return Math.Abs (a.x - b.x) < (p.Item1.size.x + p.Item2.size.x) / 2 && Math.Abs (a.y - b.y) < (p.Item1.size.y + p.Item2.size.y) / 2;
		}

		static void Enter (BoxCollider2D self, BoxCollider2D other) {
			foreach (Component c in self.gameObject.components.ToArray ())
				if (self.gameObject.activeInHierarchy)
					Send (c as MonoBehaviour, "OnTriggerEnter2D", other);
		}

		static void Load () {
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject g in scene.ToArray ())
				if (!g.keep)
					Object.Destroy (g);
			Application.loadedLevelName = levels[index].name;
			building = true;
			levels[index].build ();
			building = false;
			foreach (GameObject g in scene.ToArray ())
				Refresh (g);
			foreach (MonoBehaviour m in Behaviours ())
				Send (m, "OnLevelWasLoaded", index);
		}

		// The active objects in the scene, parents before children.
		internal static List<GameObject> Objects () {
			List<GameObject> all = new List<GameObject> ();
			foreach (GameObject g in scene)
				Collect (g, all);
			return all;
		}

		static void Collect (GameObject g, List<GameObject> all) {
			if (!g.activeSelf)
				return;
			all.Add (g);
			foreach (Transform child in g.transform.children)
				Collect (child.gameObject, all);
		}

		static List<T> Components<T> () where T : Component {
			return Objects ().SelectMany (g => g.components.OfType<T> ()).ToList ();
		}

		static List<MonoBehaviour> Behaviours () {
			return Components<MonoBehaviour> ();
		}

		// Sends Awake and OnEnable to what has become active in the hierarchy, OnDisable to what has
		// stopped being so (whose coroutines stop), parents before children.
		internal static void Refresh (GameObject g) {
			if (building)
				return;
			foreach (Component c in g.components.ToArray ()) {
				MonoBehaviour m = c as MonoBehaviour;
				if (m == null)
					continue;
				if (g.activeInHierarchy && !m.onEnabled) {
					if (!m.awoken) {
						m.awoken = true;
						Send (m, "Awake");
					}
					// OnEnable is sent here even when the behaviour's enabled flag is off, whereas
					// Unity sends OnEnable only to enabled behaviours. Awake, as in Unity, comes
					// regardless of that flag.
					if (g.activeInHierarchy && !m.onEnabled) {
						m.onEnabled = true;
						Send (m, "OnEnable");
					}
				} else if (!g.activeInHierarchy && m.onEnabled) {
					m.onEnabled = false;
					routines.RemoveAll (r => r.owner == m);
					Send (m, "OnDisable");
				}
			}
			foreach (Transform child in g.transform.children.ToArray ())
				Refresh (child.gameObject);
		}

		internal static void Send (MonoBehaviour m, string message, params object[] args) {
			if (m == null)
				return;
			MethodInfo method = m.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (m, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : args, null);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r) {
			if (!r.body.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = frameCount;
		}
	}
}
