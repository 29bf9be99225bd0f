// The start: the host's part that Unity plays for the game. It builds level 1, "GameScene",
// loads it, runs frames and takes typed commands, one a line:
// click NAME, down NAME, up NAME, key KEY (A, S, Escape), wait SECONDS, show, quit.
using System;
using UnityEngine;

public static class Program {
	const float frame = 1f / 30;

	public static void Main () {
		Start ();
		string line;
		while (!Application.quitCalled && (line = Console.ReadLine ()) != null && Run (line)) {
		}
	}

	public static void Start () {
		Engine.AddLevel (1, "GameScene", GameScene.Build);
		Application.LoadLevel (1);
		Engine.Frame (frame);
		Engine.Frame (frame);
	}

	// Runs one command; false when it is quit.
	public static bool Run (string line) {
		string[] words = line.Trim ().Split (' ');
		string what = words[0], arg = words.Length > 1 ? words[1] : "";
		KeyCode key;
		float seconds;
		if (what == "click" || what == "down" || what == "up") {
			GameObject button = GameObject.Find (arg);
			tk2dUIItem item = button == null ? null : button.GetComponent<tk2dUIItem> ();
			if (item == null) {
				Console.WriteLine ("no button " + arg + " on the screen");
				return true;
			}
			if (what != "up")
				item.Press ();
			if (what != "down")
				item.Release ();
			Engine.Frame (frame);
		} else if (what == "key" && Enum.TryParse (arg, out key) && Enum.IsDefined (typeof(KeyCode), key)) {
			Engine.Press (key);
			Engine.Frame (frame);
		} else if (what == "wait" && float.TryParse (arg, out seconds)) {
			for (int i = (int)Math.Round (seconds / frame); i > 0 && !Application.quitCalled; i--)
				Engine.Frame (frame);
		} else if (what == "show") {
			foreach (GameObject g in Engine.roots)
				Show (g, "");
		} else if (what == "quit") {
			return false;
		} else {
			Console.WriteLine ("unknown command: " + line);
		}
		return true;
	}

	// Each active object with its position, sprite and colour, animation, text and sound.
	static void Show (GameObject g, string indent) {
		if (!g.activeSelf)
			return;
		Vector3 p = g.transform.position;
		string line = indent + g.name + string.Format (" ({0:0.##}, {1:0.##})", p.x, p.y);
		tk2dBaseSprite sprite = g.GetComponent<tk2dBaseSprite> ();
		Renderer renderer = g.GetComponent<Renderer> ();
		tk2dSpriteAnimator animator = g.GetComponent<tk2dSpriteAnimator> ();
		tk2dTextMesh text = g.GetComponent<tk2dTextMesh> ();
		AudioSource audio = g.GetComponent<AudioSource> ();
		if (sprite != null && sprite.spriteName != null)
			line += " sprite " + sprite.spriteName;
		if (sprite != null || renderer != null)
			line += " colour " + Colour (sprite != null ? sprite.color : renderer.material.color);
		if (animator != null && animator.clip != null)
			line += " animation " + animator.clip;
		if (text != null)
			line += " text \"" + text.text + "\"";
		if (audio != null)
			line += string.Format (" audio {0} volume {1} {2}{3}", audio.clip == null ? "-" : audio.clip.name, audio.volume,
				audio.isPlaying ? "playing" : "stopped", audio.oneShot == null ? "" : ", last one-shot " + audio.oneShot.name);
		Console.WriteLine (line);
		for (int i = 0; i < g.transform.childCount; i++)
			Show (g.transform.GetChild (i).gameObject, indent + "  ");
	}

	static string Colour (Color c) {
		return string.Format ("({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", c.r, c.g, c.b, c.a);
	}
}
