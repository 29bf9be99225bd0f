// Level 1, "GameScene", as its scene file would hold it: the objects, their
// components, tags and positions, the wiring, and the prefabs as inactive templates.
using UnityEngine;

public static class GameScene {
	/// <summary>
	/// Builds the level's object tree and wires each script's fields. The engine's level loader
	/// runs this with its building flag set, so the AddComponent and SetActive calls here send no
	/// Awake or OnEnable. The loader refreshes the scene once this returns, so every reference
	/// below is set before any script wakes.
	/// </summary>
	public static void Build () {
		GameObject camera = Make ("Main Camera", null, "MainCamera");
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<Camera> ();
		camera.AddComponent<tk2dCamera> ().resolutionOverride = new[] { new tk2dCameraResolutionOverride () };
		camera.AddComponent<CameraController> ();
		Make ("GameManager").AddComponent<GameManager> ();
		Make ("MessengerHelper").AddComponent<MessengerHelper> ();
		// Worked extents for these borders: the left border at x -4 with width 1 spans -4.5 to
		// -3.5, and Back at y -4.5 with height 0.6 spans -4.8 to -4.2.
		Box (Make ("Left_border", null, "Left_border", -4, 0), 1, 20);
		Box (Make ("Right_border", null, "Right_border", 4, 0), 1, 20);
		Box (Make ("Back", null, "Back", 0, -4.5f), 20, 0.6f);

		GameObject titleMenu = Make ("TitleMenu");
		TitleMenuController title = titleMenu.AddComponent<TitleMenuController> ();
		title.feedbackButton = Button ("feedbackButton", titleMenu);
		title.helpButton = Button ("helpButton", titleMenu);
		title.shareButton = Button ("shareButton", titleMenu);
		title.startButton = Button ("startButton", titleMenu);
		title.suishenwanButton = Button ("suishenwanButton", titleMenu);
		title.world_rankingButton = Button ("world_rankingButton", titleMenu);
		title.help = Button ("help", titleMenu);
		title.help.gameObject.SetActive (false);
		title.soundButton = Button ("soundButton", titleMenu);
		title.musicSprite = Make ("musicSprite", title.soundButton.gameObject).AddComponent<tk2dSlicedSprite> ();
		title.enterClip = new AudioClip ("enter");
		title.titleClip = new AudioClip ("title");

		// The other menus start inactive, so their scripts neither wake nor update until something
		// activates them.
		GameObject helpMenu = Make ("HelpMenu", null, null, 0, 0, false);
		HelpMenuConreoller help = helpMenu.AddComponent<HelpMenuConreoller> ();
		help.help_enterGame = Button ("help_enterGame", helpMenu);
		// Every menu shares the one enter clip object made for the title menu.
		help.enterClip = title.enterClip;
		help.inGameClip = new AudioClip ("ingame");

		GameObject mainMenu = Make ("MainMenu", null, null, 0, 0, false);
		GameObject pauseMenu = Make ("PauseMenu", null, null, 0, 0, false);
		GameObject endingMenu = Make ("EndingMenu", null, null, 0, 0, false);
		title.HelpMenu = helpMenu;
		title.mainMenu = help.mainMenu = mainMenu;

		// Player and the main-screen pieces are children of the inactive main menu, so the engine
		// skips them until mainMenu is activated. At y -3.5 with height 1, the player spans -4 to
		// -3 and starts clear of Back, since touching would need a y gap under 0.8.
		GameObject player = Make ("Player", mainMenu, "Player", 0, -3.5f);
		player.AddComponent<tk2dSprite> ();
		player.AddComponent<tk2dSpriteAnimator> ();
		Box (player, 0.8f, 1);
		PlayerController playerController = player.AddComponent<PlayerController> ();
		playerController.mainMenu = mainMenu;
		playerController.pauseMenu = pauseMenu;
		playerController.endingMenu = endingMenu;
		playerController.main_bg = Make ("main_bg", mainMenu).AddComponent<tk2dSprite> ();
		playerController.main_house = Make ("main_house", mainMenu).AddComponent<tk2dSprite> ();
		playerController.main_ground = Make ("main_ground", mainMenu).AddComponent<tk2dSprite> ();
		playerController.clound = Make ("clound", mainMenu).AddComponent<tk2dSprite> ();
		playerController.smoke1Animation = Make ("smoke1", mainMenu, null, 0, 0, false).AddComponent<tk2dSpriteAnimator> ();
		playerController.leftButton = Button ("leftButton", mainMenu);
		Make ("leftSprite", playerController.leftButton.gameObject).AddComponent<tk2dSlicedSprite> ();
		playerController.rightButton = Button ("rightButton", mainMenu);
		Make ("rightSprite", playerController.rightButton.gameObject).AddComponent<tk2dSlicedSprite> ();
		playerController.pauseButton = Button ("pauseButton", mainMenu);
		playerController.scoreText = Make ("scoreText", mainMenu).AddComponent<tk2dTextMesh> ();

		PauseMenuController pause = pauseMenu.AddComponent<PauseMenuController> ();
		pause.continueButton = Button ("continueButton", pauseMenu);
		pause.returnButton = Button ("returnButton", pauseMenu);
		pause.enterClip = title.enterClip;

		EndingMenuConreoller ending = endingMenu.AddComponent<EndingMenuConreoller> ();
		ending.resumeButton = Button ("resumeButton", endingMenu);
		ending.returnTitleButton = Button ("returnTitleButton", endingMenu);
		ending.recommendButton = Button ("recommendButton", endingMenu);
		ending.text = new tk2dTextMesh[4];
		// The text array follows this order: text[0] is top1 and text[3] is current.
		string[] texts = { "top1", "top2", "top3", "current" };
		for (int i = 0; i < 4; i++)
			ending.text[i] = Make (texts[i], endingMenu).AddComponent<tk2dTextMesh> ();
		ending.newRecod = Make ("newRecod", endingMenu, null, 0, 0, false).AddComponent<tk2dSprite> ();
		// The added Renderer gives this object a material colour, which a colour tween reads and
		// changes.
		ending.newRecod.gameObject.AddComponent<Renderer> ();
		ending.emitterObject = Make ("emitterObject", endingMenu);
		ending.emitter1 = Make ("emitter1", endingMenu);
		ending.emitter2 = Make ("emitter2", endingMenu);
		ending.enterClip = title.enterClip;
		ending.resultClip = new AudioClip ("result");

		// The prefabs.
		GameObject meteor = Make ("Meteor", null, "Meteor", 0, 0, false);
		meteor.AddComponent<tk2dSprite> ();
		meteor.AddComponent<tk2dSpriteAnimator> ();
		Box (meteor, 0.6f, 0.6f);
		// meteorObject is the Meteor component on an inactive template, not a live meteor. Because
		// it is inactive, the template is left out of updates and trigger checks.
		playerController.meteorObject = meteor.AddComponent<Meteor> ();
		// fire is active itself, but it stays inactive in the hierarchy for as long as the meteor
		// template is.
		GameObject fire = Make ("fire", meteor);
		fire.AddComponent<tk2dSpriteAnimator> ();
		fire.AddComponent<Renderer> ();
		GameObject crater = Make ("Crater", null, null, 0, 0, false);
		crater.AddComponent<Renderer> ();
		playerController.meteorObject.main_crater = crater.AddComponent<Crater> ();
		playerController.meteorObject.break_1 = Break ("Break1").AddComponent<Break1> ();
		playerController.meteorObject.break_2 = Break ("Break2").AddComponent<Break2> ();
		playerController.meteorObject.break_3 = Break ("Break3").AddComponent<Break3> ();
	}

	/// <summary>
	/// Creates a named object, optionally under a parent, with a tag and position, and sets its
	/// active state last. A null tag keeps the default Untagged, and x and y go straight into
	/// position with z 0.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, string tag = null, float x = 0, float y = 0, bool active = true) {
		GameObject g = new GameObject (name);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.tag = tag ?? g.tag;
		g.transform.position = new Vector3 (x, y, 0);
		g.SetActive (active);
		return g;
	}

	static tk2dUIItem Button (string name, GameObject parent) {
		return Make (name, parent).AddComponent<tk2dUIItem> ();
	}

	/// <summary>
	/// The engine treats this box as width by height centred on the object's position. Two boxes
	/// touch only when both axis gaps are strictly less than half their summed sizes.
	/// </summary>
	static void Box (GameObject g, float width, float height) {
		g.AddComponent<BoxCollider2D> ().size = new Vector2 (width, height);
	}

	/// <summary>
	/// Makes an inactive template, tagged with its own name, for one kind of break piece. Its
	/// Rigidbody2D makes active copies fall under the engine's gravity.
	/// </summary>
	static GameObject Break (string name) {
		GameObject g = Make (name, null, name, 0, 0, false);
		g.AddComponent<tk2dSprite> ();
		g.AddComponent<tk2dSpriteAnimator> ();
		g.AddComponent<Rigidbody2D> ();
		Box (g, 0.3f, 0.3f);
		return g;
	}
}
