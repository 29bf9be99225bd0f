/*
 * Keeps one music player alive across scene loads. It loops the current clip and switches clips
 * only on request, and it moves to the main camera before playing. The Instance property finds an
 * existing controller or creates one. Awake keeps the first copy, destroys any later one, then
 * Setup gets or adds the AudioSource. Volume follows PlayerPrefsController.Instance.bgMusicState,
 * and the volume field remembers the last level set while music was on so that it can be restored.
 */
using UnityEngine;

public class BackgroundMusicController : MonoBehaviour
{
		private static BackgroundMusicController instance;
	
		public static BackgroundMusicController Instance {
				get {
						if (instance == null) {
								instance = FindObjectOfType (typeof(BackgroundMusicController)) as BackgroundMusicController;
								if (instance == null) {
										instance = new GameObject ("BackgroundMusicController").AddComponent<BackgroundMusicController> ();
								}
			
						}
						return instance;
				}
		}

		private AudioSource audioSrc;
		private float volume;
	
		private void Awake ()
		{
				Debug.Log ("awake+++++++BackgroundMusicController");
				// The first controller to wake claims the singleton and survives scene loads; any
				// later duplicate destroys itself and returns before Setup.
				if (instance == null) {
						instance = this;
						DontDestroyOnLoad (gameObject);
				} else if (instance != this) {
						Destroy (gameObject);
						return;
				}
		
				Setup ();
		}
	
		private void Setup ()
		{
				if (audioSrc == null) {
						audioSrc = gameObject.GetComponent<AudioSource> ();
				}
		
				// Only an AudioSource added here is configured to loop and given its starting
				// volume; an existing one keeps its own settings.
				if (audioSrc == null) {
						audioSrc = gameObject.AddComponent<AudioSource> ();
						audioSrc.playOnAwake = false;
						audioSrc.loop = true;
						CheckBGMusicState ();
				}
		}

		/// <summary>
		/// If nothing is playing, the clip is set and started; if the same clip is already playing,
		/// it carries on without restarting.
		/// </summary>
		public void Play (AudioClip clip)
		{
				if (!audio.isPlaying) {
						ChangePositionAndLoud ();
						audioSrc.clip = clip;
						audioSrc.Play ();
			
				} else {
			
						ChangePositionAndLoud ();
			
						if (audio.clip != clip) {
								audioSrc.Stop ();
								audioSrc.clip = clip;
								audioSrc.Play ();
				}
			
				}
	
		}

		public void ChangePositionAndLoud ()
		{
		
				GameObject cameraTemp = GameObject.FindGameObjectWithTag ("MainCamera");
				gameObject.transform.position = cameraTemp.transform.position;
				// When music is off, neither the source volume nor the stored volume changes here.
				if (PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn) {
						if (Application.loadedLevelName == "GameScene") {
								audioSrc.volume = 0.4f;
						} else {
								audioSrc.volume = 0.4f;
						}
			
						volume = audioSrc.volume;
				}
				
		}

		public void ChangePosition ()
		{
				GameObject cameraTemp = GameObject.FindGameObjectWithTag ("MainCamera");
				gameObject.transform.position = cameraTemp.transform.position;
		}

		public void CheckBGMusicState ()
		{
		
				if (PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn) {
			
						// Zero means no level has been stored yet, so 0.3 is used; after
						// ChangePositionAndLoud has stored 0.4, turning music back on restores
						// 0.4.
						if (volume == 0) {
								audioSrc.volume = 0.3f;
						} else {
								audioSrc.volume = volume;
						}
			
	
				} else {
						audioSrc.volume = 0f;
				}
		}

		public void CheckBGMusicState_On ()
		{
				if (PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn) {
						audioSrc.volume = 0.3f;
				}

		}
		
		public void CheckBGMusicState_Off ()
		{
		
				if (PlayerPrefsController.Instance.bgMusicState == AudioState.turnOff) {
						audioSrc.volume = 0f;
				}
			
		}
}
