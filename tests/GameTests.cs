/*
 * Plays the game through Play's typed commands (click, down, up, wait with seconds of game time,
 * key) and checks objects by name, audio sources, sprite and animation names, texts and console
 * lines. Each test gets a fresh game at the title with a 480 by 800 screen and an empty prefs
 * file, so sound starts on. hitSeed and missSeed fix where the first meteor lands, which keeps
 * timings such as its arrival near 3 s repeatable.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// What the game does, played from the start with typed commands.
public class GameTests : Play {
	[Fact]
	public void TitleScreenPlaysTitleMusicAndShowsTheSoundSetting () {
		Assert.True (Find ("TitleMenu") != null);
		Assert.Equal ("title", Music.clip.name);
		Assert.True (Music.isPlaying);
		Assert.Equal ("sound_on", Get<tk2dSlicedSprite> ("musicSprite").spriteName);
	}

	[Fact]
	public void HelpButtonOpensTheHelpPageAndAClickClosesIt () {
		Run ("click helpButton");
		Assert.True (Find ("help") != null);
		// The help page closes from a click on itself.
		Run ("click help");
		Assert.True (Find ("help") == null);
	}

	[Fact]
	public void SoundButtonTurnsAllSoundOffAndOnAndTheSettingSurvivesARestart () {
		Run ("click soundButton");
		Assert.Equal ("sound_off", Get<tk2dSlicedSprite> ("musicSprite").spriteName);
		Assert.Equal (0, Music.volume);
		Assert.Equal (0, Effects.volume);
		// Restart reuses the same prefs file, so the off setting is read back; turning it on again
		// restores music to 0.3 and effects to 0.5.
		Restart ();
		Assert.Equal ("sound_off", Get<tk2dSlicedSprite> ("musicSprite").spriteName);
		Assert.Equal (0, Music.volume);
		Run ("click soundButton");
		Assert.Equal ("sound_on", Get<tk2dSlicedSprite> ("musicSprite").spriteName);
		Assert.Equal (0.3f, Music.volume);
		Assert.Equal (0.5f, Effects.volume);
	}

	[Fact]
	public void ShareAndFeedbackReachTheActivity () {
		Run ("click shareButton", "click feedbackButton");
		string said = Said ();
		Assert.Contains ("currentActivity.openShare(疯狂的石头，我有我个性", said);
		Assert.Contains ("currentActivity.ShowFeedback()", said);
	}

	[Fact]
	public void WorldRankingShowsTheRankingAndSuishenwanOnlySounds () {
		Run ("click world_rankingButton");
		Assert.Contains ("currentActivity.SSWShowRank()", Said ());
		Run ("click suishenwanButton");
		Assert.Equal ("suishenwan.........", Said ().Trim ());
		Assert.Equal ("enter", Effects.oneShot.name);
	}

	[Fact]
	public void StartOpensTheHelpMenuAndItsButtonStartsTheGame () {
		Run ("click startButton");
		Assert.True (Find ("TitleMenu") == null);
		Assert.True (Find ("HelpMenu") != null);
		Assert.Equal ("ingame", Music.clip.name);
		Run ("click help_enterGame");
		Assert.True (Find ("MainMenu") != null);
		Assert.True (Find ("HelpMenu") == null);
		Assert.Equal (GameManager.GAMESTATE_PLAYING, GameManager._instance.GameState);
	}

	[Fact]
	public void HoldingAButtonMovesThePlayerUpToTheBorder () {
		// missSeed keeps the first meteor away, so the player can walk freely.
		Enter (missSeed);
		Transform player = Find ("Player").transform;
		Run ("down leftButton", "wait 0.5");
		// After 0.5 s of holding left the player is between -2.9 and -2; by 1.5 s it stops at the
		// border -3, and two seconds right carry it to 3. localScale.x is -1 facing left, 1 facing
		// right.
		Assert.InRange (player.position.x, -2.9f, -2f);
		Assert.Equal (-1, player.localScale.x);
		Assert.Equal ("playerMove", Get<tk2dSpriteAnimator> ("Player").clip);
		Run ("wait 1");
		Assert.Equal (-3, player.position.x);
		Run ("up leftButton");
		Assert.Equal ("playerStay", Get<tk2dSpriteAnimator> ("Player").clip);
		Assert.Equal (-3, player.position.x);
		Run ("down rightButton", "wait 2");
		Assert.Equal (3, player.position.x);
		Assert.Equal (1, player.localScale.x);
	}

	[Fact]
	public void AMeteorLandingScoresLeavesAFadingCraterAndFragments () {
		Enter (missSeed);
		// The first meteor appears just before 3.1 s at a height between 5 and 6 and has landed by
		// 5.1 s, scoring one point.
		Run ("wait 3.1");
		Transform meteor = Find ("Meteor").transform;
		Assert.InRange (meteor.position.y, 5, 6);
		Run ("wait 2");
		Assert.Equal ("1顆", Get<tk2dTextMesh> ("scoreText").text);
		Assert.Equal ("Fire", meteor.GetComponent<tk2dSpriteAnimator> ().clip);
		// Landing plays Fire and scatters three Break1, two Break2 and one Break3; Break1 rises
		// above the meteor, the crater is half faded a second later, and all are gone 2.5 s after.
		Assert.Equal (new[] { 3, 2, 1 }, new[] { Count ("Break1"), Count ("Break2"), Count ("Break3") });
		Run ("wait 0.3");
		Assert.True (Find ("Break1").transform.position.y > meteor.position.y + 1);
		Run ("wait 0.7");
		Assert.InRange (Get<Renderer> ("Crater").material.color.a, 0.3f, 0.7f);
		Run ("wait 1.5");
		Assert.Equal (0, Count ("Crater") + Count ("Break1") + Count ("Break2") + Count ("Break3"));
		// At 20 points meteors come a second earlier, and the half-faded crater is checked again
		// 7.2 s after entering.
		Restart ();
		GameManager._instance.Score = 20;
		Enter (missSeed);
		Run ("wait 7.2");
		Assert.InRange (Get<Renderer> ("Crater").material.color.a, 0.3f, 0.7f);
	}

	[Fact]
	public void MeteorsComeFasterAtTenAndTwentyPoints () {
		foreach (int score in new[] { 0, 10, 20 }) {
			Restart ();
			GameManager._instance.Score = score;
			Enter (missSeed);
			// The wait is 2.9 - score/20: 2.9 s at 0, 2.4 at 10, 1.9 at 20; no meteor yet, then
			// exactly one within the next 0.2 s, so ten points bring the first meteor half a
			// second sooner.
			Run ("wait " + (2.9f - score / 20f));
			Assert.Equal (0, Count ("Meteor"));
			Run ("wait 0.2");
			Assert.Equal (1, Count ("Meteor"));
		}
	}

	[Fact]
	public void TheBackgroundChangesAtTenAndTwentyPoints () {
		Enter (missSeed);
		Assert.Equal ("main_back_1_1", Get<tk2dSprite> ("main_bg").spriteName);
		Assert.True (Find ("smoke1") == null);
		GameManager._instance.Score = 10;
		// A short wait lets the game react to the new score before the sprites are read.
		Run ("wait 0.1");
		Assert.Equal ("main_back_2_1", Get<tk2dSprite> ("main_bg").spriteName);
		Assert.Equal ("Smoke1", Get<tk2dSpriteAnimator> ("smoke1").clip);
		GameManager._instance.Score = 20;
		Run ("wait 0.1");
		Assert.Equal ("main_back_3_1", Get<tk2dSprite> ("main_bg").spriteName);
		Assert.Equal ("main_ground_3", Get<tk2dSprite> ("main_ground").spriteName);
		Assert.Equal ("Smoke2", Get<tk2dSpriteAnimator> ("smoke1").clip);
	}

	[Fact]
	public void DeathShowsTheEndingWithTheBestScoresKeptAndReported () {
		// Die uses hitSeed, so the run ends with 2 points; with an empty prefs file that becomes
		// the first best score, shows newRecod, is sent through SSWUpdateScore and is kept as Best
		// Score1.
		Die ();
		Assert.True (Find ("MainMenu") == null);
		Assert.Equal (new[] { "2顆", "0顆", "0顆", "2顆" }, new[] { "top1", "top2", "top3", "current" }.Select (t => Get<tk2dTextMesh> (t).text));
		Assert.True (Find ("newRecod") != null);
		Assert.Contains ("currentActivity.SSWUpdateScore(2)", Said ());
		Restart ();
		Assert.Equal (2, PlayerPrefs.GetInt ("Best Score1"));
	}

	[Fact]
	public void ShowTopScorePlacesTheScoreAmongTheBestThree () {
		Die ();
		EndingMenuConreoller ending = EndingMenuConreoller._instance;
		GameObject record = Find ("newRecod");
		// Each row is a score and the expected best three after placing it into 30, 20, 10: 15
		// pushes out 10, 25 takes second and moves 20 down, 5 changes nothing, and 35 takes first,
		// the only row that shows newRecod.
		foreach (int[] c in new[] { new[] { 15, 30, 20, 15 }, new[] { 25, 30, 25, 20 }, new[] { 5, 30, 20, 10 }, new[] { 35, 35, 30, 20 } }) {
			PlayerPrefs.SetInt ("Best Score1", 30);
			PlayerPrefs.SetInt ("Best Score2", 20);
			PlayerPrefs.SetInt ("Best Score3", 10);
			// The mark is hidden before each row so its state comes from that call alone.
			record.SetActive (false);
			ending.ShowTopScore (c[0]);
			Run ("wait 1.1");
			Assert.Equal (c.Skip (1), new[] { 1, 2, 3 }.Select (i => PlayerPrefs.GetInt ("Best Score" + i)));
			Assert.Equal (c[1] + "顆", Get<tk2dTextMesh> ("top1").text);
			Assert.Equal (c[0] == 35, record.activeSelf);
		}
	}

	[Fact]
	public void PauseStopsTimeContinueResumesAndReturnGoesToTheTitle () {
		Enter (missSeed);
		// Five paused seconds would cover the first meteor's arrival near 3 s, yet none appears;
		// three seconds after continuing, it has come.
		Run ("click pauseButton", "wait 5");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Find ("PauseMenu") != null);
		Assert.Equal (0, Count ("Meteor"));
		Run ("click continueButton", "wait 3");
		Assert.True (Find ("PauseMenu") == null);
		Assert.Equal (1, Count ("Meteor"));
		Run ("click pauseButton", "click returnButton");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Find ("TitleMenu") != null);
		Assert.True (Find ("MainMenu") == null);
	}

	[Fact]
	public void EndingResumesAtTheHelpMenuReturnsToTheTitleAndSharesTheScore () {
		Die ();
		Run ("click recommendButton");
		Assert.Contains ("currentActivity.openShare(疯狂的石头 我在这里等你 我用2颗陨石", Said ());
		Run ("click resumeButton");
		Assert.True (Find ("HelpMenu") != null);
		Assert.True (Find ("TitleMenu") == null);
		// Dying again starts from the help menu, so Enter skips the start button it cannot find.
		Die ();
		Run ("click returnTitleButton");
		Assert.True (Find ("TitleMenu") != null);
		Assert.True (Find ("HelpMenu") == null);
	}

	[Fact]
	public void KeysFreezeAndResumeTimeAndBackExits () {
		Run ("key A");
		Assert.Equal (0, Time.timeScale);
		Run ("key S");
		Assert.Equal (1, Time.timeScale);
		Run ("key Escape");
		Assert.Contains ("currentActivity.exitSSW()", Said ());
		Assert.True (Application.quitCalled);
	}

	[Fact]
	public void CameraFitsHeightOnWideScreensAndWidthOnNarrowOnes () {
		// Rows are width, height and expected mode (0 FitWidth, 1 FitHeight): 480×800 and 1000×800
		// expect FitWidth, 600×800 and 800×480 FitHeight. The size is set before Restart so the
		// fresh game starts with it.
		foreach (int[] c in new[] { new[] { 480, 800, 0 }, new[] { 600, 800, 1 }, new[] { 1000, 800, 0 }, new[] { 800, 480, 1 } }) {
			Screen.width = c[0];
			Screen.height = c[1];
			Restart ();
			Assert.Equal ((tk2dCameraResolutionOverride.AutoScaleMode)c[2], Get<tk2dCamera> ("Main Camera").resolutionOverride[0].autoScaleMode);
		}
	}

	[Fact]
	public void AudioSurvivesALevelLoadAndTheMessengerIsCleared () {
		GameObject music = Find ("BackgroundMusicController");
		// A stray entry in the messenger's table shows that returning to the title empties it.
		Messenger.eventTable["x"] = null;
		Enter (missSeed);
		// The 0.1 s wait lets the title load; the music object found before must be the same one
		// afterwards.
		Run ("click pauseButton", "click returnButton", "wait 0.1");
		Assert.Same (music, Find ("BackgroundMusicController"));
		Assert.Equal ("title", Music.clip.name);
		Assert.Empty (Messenger.eventTable);
	}
}
