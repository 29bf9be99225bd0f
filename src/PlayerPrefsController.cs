/*
 * Keeps on/off switches for sound effects and background music as ints in PlayerPrefs. Because
 * turnOn is 0 and a missing key reads as 0, both switches start on. Each change writes the flipped
 * value first and then has the matching controller re-check its state.
 */
using UnityEngine;

public enum AudioState
{
	turnOn,
	turnOff
}

/// <summary>
/// The sound settings, kept in PlayerPrefs; a new install has both on.
/// </summary>
public class PlayerPrefsController
{
	private static PlayerPrefsController instance;

	public static PlayerPrefsController Instance{
		get{
			if (instance == null) {
				instance = new PlayerPrefsController();
			}
			return instance;
		}
	}

	public AudioState soundEffectState{
		get{ return (AudioState)PlayerPrefs.GetInt("soundEffectState"); }
	}

	public AudioState bgMusicState{
		get{ return (AudioState)PlayerPrefs.GetInt("bgMusicState"); }
	}

	public void ChangeSoundEffectState(){
		PlayerPrefs.SetInt("soundEffectState", (int)(soundEffectState == AudioState.turnOn ? AudioState.turnOff : AudioState.turnOn));
		EffectMusicController.Instance.CheckSoundEffectState();
	}

	public void ChangeBgMusicState(){
		PlayerPrefs.SetInt("bgMusicState", (int)(bgMusicState == AudioState.turnOn ? AudioState.turnOff : AudioState.turnOn));
		BackgroundMusicController.Instance.CheckBGMusicState();
	}
}
