/*
 * Each test gets a fresh game from Program.Start, with console output caught for Said and
 * PlayerPrefs in a temporary file that Dispose deletes. Runs stay serial because the game, screen
 * size and console are shared static state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// A game started as the start starts it, with PlayerPrefs in a temporary file and typed commands.
public abstract class Play : IDisposable {
	// Seeds whose first meteor lands on the player, or far from it.
	protected const int hitSeed = 0, missSeed = 1;
	protected readonly StringWriter output = new StringWriter ();
	readonly string prefs = Path.GetTempFileName ();

	protected Play () {
		Console.SetOut (output);
		Screen.width = 480;
		Screen.height = 800;
		// Screen size is set before the start because the camera's mode depends on it.
		Restart ();
	}

	protected void Restart () {
		Engine.Reset ();
		// Each restart resets the engine and points PlayerPrefs at the same file before starting,
		// so saved settings carry over.
		TitleMenuController.number = 1;
		PlayerPrefs.path = prefs;
		Program.Start ();
	}

	protected static void Run (params string[] commands) {
		foreach (string command in commands)
			Program.Run (command);
	}

	protected static void Enter (int seed) {
		UnityEngine.Random.seed = seed;
		if (Find ("startButton") != null)
			Run ("click startButton");
		Run ("click help_enterGame");
	}

	protected static void Die () {
		Enter (hitSeed);
		Run ("wait 10");
	}

	protected static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	protected static int Count (string name) {
		// Counts only active top-level objects.
		return Engine.roots.Count (g => g.activeSelf && g.name == name);
	}

	protected static T Get<T> (string name) where T : Component {
		return Find (name).GetComponent<T> ();
	}

	protected static AudioSource Music { get { return Get<AudioSource> ("BackgroundMusicController"); } }
	protected static AudioSource Effects { get { return Get<AudioSource> ("AudioController"); } }

	protected string Said () {
		string said = output.ToString ();
		// Clearing the buffer makes each call return only what was printed since the last one.
		output.GetStringBuilder ().Clear ();
		return said;
	}

	public void Dispose () {
		File.Delete (prefs);
	}
}
