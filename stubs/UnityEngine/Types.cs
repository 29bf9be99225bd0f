// Stand-in for the Unity engine's values, components and services (not Unity): the phone, its
// screen, keys and speaker are plain state that the host sets and reads; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator * (Vector3 v, float k) {
			return new Vector3 (v.x * k, v.y * k, v.z * k);
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color gray { get { return new Color (0.5f, 0.5f, 0.5f, 1); } }
	}

	public enum KeyCode { A, S, Escape }

	public enum RuntimePlatform { Android }

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Camera : Behaviour {
		public float pixelWidth { get { return Screen.width; } }
		public float pixelHeight { get { return Screen.height; } }
	}

	public class Material {
		public Color color = Color.white;
	}

	public class Renderer : Behaviour {
		public Material material = new Material ();
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);
	}

	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}

	// No sound: the source keeps its state and its last one-shot clip for the screen.
	public class AudioSource : Behaviour {
		public AudioClip clip, oneShot;
		public float volume = 1;
		public bool loop, playOnAwake = true, isPlaying;

		public void Play () {
			isPlaying = true;
		}
		public void Stop () {
			isPlaying = false;
		}
		public void PlayOneShot (AudioClip clip) {
			oneShot = clip;
		}
	}

	public static class Application {
		/// <summary>
		/// The platform is always Android here, whereas Unity reports the one actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string loadedLevelName;
		public static bool quitCalled;

		public static void Quit () {
			quitCalled = true;
		}
		// Takes effect at the end of the frame.
		public static void LoadLevel (int index) {
			Engine.pendingLevel = index;
		}
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Screen {
		public static int width = 480, height = 800;
	}

	public static class Input {
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) {
			return keys.Contains (key);
		}
		/// <summary>
		/// GetKeyUp is true on the frame a key is pressed, the same as GetKey, whereas Unity's is
		/// true only on the frame the key is released.
		/// </summary>
		public static bool GetKeyUp (KeyCode key) {
			return keys.Contains (key);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		public static int seed {
			set { generator = new System.Random (value); }
		}
		public static float Range (float min, float max) {
			return min + (float)generator.NextDouble () * (max - min);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Resources {
		/// <summary>
		/// Any file of that name under Resources yields a new AudioClip, whatever the file holds,
		/// whereas Unity loads the asset itself.
		/// </summary>
		public static Object Load (string name) {
			return Directory.GetFiles (Path.Combine (AppContext.BaseDirectory, "Resources"), name + ".*").Length > 0 ? new AudioClip (name) : null;
		}
	}

	// Kept in a plain key=value text file, so that they survive a restart.
	public static class PlayerPrefs {
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		public static string path {
			set {
				file = value;
				values = null;
			}
		}

		static Dictionary<string, int> Values () {
			if (values == null)
				values = !File.Exists (file) ? new Dictionary<string, int> () : File.ReadAllLines (file)
					.ToDictionary (l => l.Substring (0, l.LastIndexOf ('=')), l => int.Parse (l.Substring (l.LastIndexOf ('=') + 1)));
			return values;
		}

		public static int GetInt (string key) {
			int value;
			Values ().TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			Values ()[key] = value;
			// Each SetInt rewrites the whole file at once, whereas Unity keeps values in memory
			// until Save or quit.
			File.WriteAllLines (file, values.Select (p => p.Key + "=" + p.Value));
		}
	}
}
