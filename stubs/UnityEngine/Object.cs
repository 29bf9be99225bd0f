// Stand-in for the Unity engine's objects (not Unity): a scene of GameObjects with components,
// only the members that the game's scripts and its host call. See Engine.cs for the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			return ReferenceEquals (a, b) || (IsNull (a) && IsNull (b));
		}
		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}
		static bool IsNull (Object o) {
			return ReferenceEquals (o, null) || o.destroyed;
		}
		public override bool Equals (object o) {
			return base.Equals (o);
		}
		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		/// <summary>
		/// Destroy takes effect at once here, whereas Unity waits until the end of the frame. No
		/// OnDestroy is sent, and a destroyed component gets no OnDisable either.
		/// </summary>
		public static void Destroy (Object o) {
			GameObject g = o as GameObject;
			if (g == null) {
				Component c = (Component)o;
				c.gameObject.components.Remove (c);
				c.destroyed = true;
				return;
			}
			g.SetActive (false);
			g.transform.parent = null;
			Engine.scene.Remove (g);
			g.MarkDestroyed ();
		}

		public static void DontDestroyOnLoad (Object o) {
			((GameObject)o).keep = true;
		}

		public static Object FindObjectOfType (Type type) {
			foreach (GameObject g in Engine.Objects ())
				foreach (Component c in g.components)
					if (type.IsInstanceOfType (c))
						return c;
			return null;
		}

		// A copy of the whole hierarchy, in the scene, with the original's active state; nothing in it
		// is awakened until it is active.
		public static Object Instantiate (Object original) {
			Component c = original as Component;
			GameObject copy = Copy (c == null ? (GameObject)original : c.gameObject, null);
			Engine.Refresh (copy);
			return c == null ? copy : copy.components[c.gameObject.components.IndexOf (c)];
		}

		static GameObject Copy (GameObject o, Transform parent) {
			// The copy keeps the original's name, whereas Unity's appends (Clone).
			GameObject g = new GameObject (o.name);
			g.transform.parent = parent;
			g.tag = o.tag;
			g.activeSelf = o.activeSelf;
			g.transform.position = o.transform.position;
			g.transform.localScale = o.transform.localScale;
			g.transform.rotation = o.transform.rotation;
			foreach (Component c in o.components) {
				if (c is Transform)
					continue;
				Component k = (Component)c.MemberwiseClone ();
				k.gameObject = g;
				MonoBehaviour m = k as MonoBehaviour;
				if (m != null)
					m.awoken = m.started = m.onEnabled = false;
				Renderer r = k as Renderer;
				if (r != null)
					r.material = new Material { color = r.material.color };
				g.components.Add (k);
			}
			foreach (Transform child in o.transform.children)
				Copy (child.gameObject, g.transform);
			return g;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; }
		internal bool keep;
		internal List<Component> components = new List<Component> ();
		public readonly Transform transform;

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.scene.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			if (activeSelf == value)
				return;
			activeSelf = value;
			Engine.Refresh (this);
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			Engine.Refresh (this);
			return c;
		}

		/// <summary>
		/// A method that no component has is ignored silently here, whereas Unity's SendMessage
		/// logs an error by default.
		/// </summary>
		public void SendMessage (string method) {
			foreach (Component c in components.ToArray ())
				Engine.Send (c as MonoBehaviour, method);
		}

		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.Objects ().Find (g => g.tag == tag);
		}

		public static GameObject Find (string name) {
			return Engine.Objects ().Find (g => g.name == name);
		}

		internal void MarkDestroyed () {
			destroyed = true;
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in transform.children)
				child.gameObject.MarkDestroyed ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		/// <summary>
		/// position is stored per object, so moving a parent leaves its children where they are,
		/// unlike Unity, where a child's world position follows its parent.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				else
					Engine.scene.Remove (gameObject);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				else if (!gameObject.destroyed)
					Engine.scene.Add (gameObject);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children[index];
		}

		public void Translate (Vector3 v) {
			position = position + v;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, onEnabled;

		public void StartCoroutine (System.Collections.IEnumerator routine) {
			Engine.StartCoroutine (this, routine);
		}
	}
}
