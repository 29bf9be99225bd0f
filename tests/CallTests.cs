/*
 * Each test drives one script's public calls directly, then checks the audio sources they change
 * or the console lines that calls into Java print, which are read and cleared through Said.
 */
using UnityEngine;
using Xunit;

// The calls that the scripts offer other code, run in the started game.
public class CallTests : Play {
	/// <summary>
	/// Prefixes of the printed lines: each line continues with the method name and its arguments in
	/// brackets.
	/// </summary>
	const string activity = "android: com.unity3d.player.UnityPlayer.currentActivity.";
	const string agent = "android: com.umeng.analytics.game.UMGameAgent.";

	[Fact]
	public void AudioControllerPlaysAtTheCameraAndFollowsTheSoundSetting () {
		AudioController controller = AudioController.Instance;
		// Instance must give back the same object on every read.
		Assert.Same (controller, AudioController.Instance);
		AudioSource source = controller.GetComponent<AudioSource> ();
		Assert.Equal (0.8f, source.volume);
		controller.PlayButtonAudio ();
		Assert.Equal ("gen_click", source.oneShot.name);
		AudioClip clip = new AudioClip ("clip");
		controller.Play (clip);
		Assert.Same (clip, source.oneShot);
		Assert.Equal (-10, controller.transform.position.z);
		source.Play ();
		controller.Stop ();
		Assert.False (source.isPlaying);
		// ChangeSoundEffectState switches the saved setting off; for this controller the volume
		// reaches 0 once CheckSoundEffectState is called.
		PlayerPrefsController.Instance.ChangeSoundEffectState ();
		controller.CheckSoundEffectState ();
		Assert.Equal (0, source.volume);
	}

	[Fact]
	public void EffectMusicControllerPlaysAtTheCameraAndFollowsTheSoundSetting () {
		EffectMusicController controller = EffectMusicController.Instance;
		Assert.Same (controller, EffectMusicController.Instance);
		AudioSource source = controller.GetComponent<AudioSource> ();
		Assert.Equal (0.5f, source.volume);
		controller.PlayButtonAudio ();
		Assert.Equal ("button_click", source.oneShot.name);
		Assert.Equal (-10, controller.transform.position.z);
		source.Play ();
		controller.Stop ();
		Assert.False (source.isPlaying);
		// No check call follows here: changing the setting alone brings this source to 0.
		PlayerPrefsController.Instance.ChangeSoundEffectState ();
		Assert.Equal (0, source.volume);
	}

	[Fact]
	public void BackgroundMusicStartsSwitchesKeepsItsClipAndFollowsTheMusicSetting () {
		// Restart's steps, split so Instance is taken after the reset but before Program.Start,
		// while its volume is still 0.3.
		Engine.Reset ();
		BackgroundMusicController music = BackgroundMusicController.Instance;
		AudioSource source = music.GetComponent<AudioSource> ();
		Assert.Equal (0.3f, source.volume);
		TitleMenuController.number = 1;
		Program.Start ();
		Assert.Equal ("title", source.clip.name);
		Assert.True (source.isPlaying);
		Assert.Equal (0.4f, source.volume);
		AudioClip title = source.clip, other = new AudioClip ("other");
		// Playing the clip already loaded keeps it; a different clip replaces it and keeps
		// playing.
		music.Play (title);
		Assert.Same (title, source.clip);
		music.Play (other);
		Assert.Same (other, source.clip);
		Assert.True (source.isPlaying);
		source.volume = 0.1f;
		// With music on, CheckBGMusicState sets 0.4 and CheckBGMusicState_On sets 0.3, both
		// overriding the 0.1 set by hand.
		music.CheckBGMusicState ();
		Assert.Equal (0.4f, source.volume);
		music.CheckBGMusicState_On ();
		Assert.Equal (0.3f, source.volume);
		music.transform.position = new Vector3 ();
		music.ChangePosition ();
		Assert.Equal (-10, music.transform.position.z);
		// With music switched off the volume drops to 0, and neither CheckBGMusicState_On nor
		// ChangePositionAndLoud changes the 0.2 set next; only CheckBGMusicState_Off zeroes it.
		PlayerPrefsController.Instance.ChangeBgMusicState ();
		Assert.Equal (0, source.volume);
		source.volume = 0.2f;
		music.CheckBGMusicState_On ();
		music.ChangePositionAndLoud ();
		Assert.Equal (0.2f, source.volume);
		music.CheckBGMusicState_Off ();
		Assert.Equal (0, source.volume);
	}

	[Fact]
	public void SSWPlatformReachesTheActivity () {
		// Clears what the start printed, so only these calls are compared.
		Said ();
		SSWPlatform.InitSSW ("app", "secret");
		SSWPlatform.InitSSWADS ("app");
		SSWPlatform.ExitSSWADS ();
		SSWPlatform.ReportScore ("7");
		SSWPlatform.ShowRank ();
		SSWPlatform.ShowRank (true);
		SSWPlatform.ShowRank (false, "mode");
		// InitSSWADS adds a second argument of its own, and ExitSSWADS reaches exitSSW.
		Assert.Equal (activity + "SSWInit(app, secret)\n" + activity + "initSSWAD(app, 游戏大厅)\n" + activity + "exitSSW()\n"
			+ activity + "SSWUpdateScore(7)\n" + activity + "SSWShowRank()\n" + activity + "SSWShowRank(True)\n"
			+ activity + "SSWShowRank(False, mode)\n", Said ());
	}

	[Fact]
	public void SocialSdkControllerReachesTheActivity () {
		Said ();
		SocialSdkController.InitSocial ("key", "title", "content", "url", true, false, true);
		SocialSdkController.OpenShare ("text");
		// The expected text has an empty line after initShare, and openShare passes an empty
		// second argument after the text.
		Assert.Equal (activity + "initShare(key, title, content, url, True, False, True)\n\n" + activity + "openShare(text, )\n", Said ());
	}

	[Fact]
	public void UmengControllerReachesTheAgentAndTheActivity () {
		Said ();
		UmengController.InitUmeng ("key");
		// InitUmeng sets channel to 360 and sends init, then startLevel(Game), to the agent; the
		// calls without a key pass only the activity as context.
		Assert.Equal ("360", UmengController.channel);
		UmengController.UmengFeedBack ();
		UmengController.onResume ();
		UmengController.onResume ("key", "360");
		UmengController.onPause ();
		UmengController.onKillProcess ();
		string context = "com.unity3d.player.UnityPlayer.currentActivity";
		Assert.Equal (agent + "init(" + context + ")\n" + agent + "startLevel(Game)\n" + activity + "ShowFeedback()\n"
			+ agent + "onResume(" + context + ")\n" + agent + "onResume(" + context + ", key, 360)\n"
			+ agent + "onPause(" + context + ")\n" + agent + "onKillProcess(" + context + ")\n", Said ());
	}
}
