using UnityEngine;

public class AudioController : MonoBehaviour
{
		/// Store a static instance of this for others to access, this is how we'll do it
		private static AudioController instance;
		private GameObject cameraTemp;
		// Get static only property, with lazy evaluation, to fetch the instance if it
		//  has not already been fetched
		public static AudioController Instance {
				// Returns the scene's existing controller or creates one, so callers never receive
				// null.
				get {
						// First check if this is initialized, if not
						if (instance == null) {
								// Look for it
								instance = FindObjectOfType (typeof(AudioController)) as AudioController;
								// If it can't be found, create it
								if (instance == null) {
										instance = new GameObject ("AudioController").AddComponent<AudioController> ();
								}
					
						}
						// Finally return the instance to whoever requests it
						return instance;
				}
		}

		private AudioSource audioSrc;
		private AudioClip buttonAudioClip;

		private void Awake ()
		{
		Debug.Log ("awake+++++++");
				//将我们所创建的对象保存于instance变量里
				cameraTemp = GameObject.FindGameObjectWithTag ("MainCamera");
				// The first instance survives scene loads; later duplicates destroy themselves and
				// return before Setup, so they never add a source.
				if (instance == null) {
						instance = this;
						DontDestroyOnLoad (gameObject);
			
						// Loaded from a Resources folder; if no clip has that name the button
						// sound is null.
						buttonAudioClip = (AudioClip)Resources.Load ("gen_click");
			
				} else if (instance != this) {
			
						Destroy (gameObject);
						return;
						
				}
		
				Setup ();
		}

		// One time setup to get handle to audio source, or add one if we don't have one
		private void Setup ()
		{
				if (audioSrc == null) {
						audioSrc = gameObject.GetComponent<AudioSource> ();
			
				}
		
				// Volume is applied only when the source is newly added; an AudioSource already on
				// the object keeps its own volume.
				if (audioSrc == null) {
						audioSrc = gameObject.AddComponent<AudioSource> ();
						audioSrc.playOnAwake = false;
						CheckSoundEffectState ();
				}
		}

		public void Play (AudioClip clip)
		{				
				if (camera == null) {
						Debug.Log ("null");
						cameraTemp = GameObject.FindGameObjectWithTag ("MainCamera");
				}
				// Moves the controller to the main camera before playing, so the clip plays at the
				// camera's position.
				gameObject.transform.position = cameraTemp.transform.position;
				audioSrc.PlayOneShot (clip);
		}
		
		public void Stop ()
		{
				audioSrc.Stop ();
		}
		
		public void PlayButtonAudio ()
		{
		
				if (camera == null) {
						Debug.Log ("null");
						cameraTemp = GameObject.FindGameObjectWithTag ("MainCamera");
				}
		
				gameObject.transform.position = cameraTemp.transform.position;
				audioSrc.PlayOneShot (buttonAudioClip);
		}

		/// <summary>
		/// Call again after the setting changes: on gives 0.8, off mutes the source without
		/// stopping playback.
		/// </summary>
		public void CheckSoundEffectState ()
		{
		
				if (PlayerPrefsController.Instance.soundEffectState == AudioState.turnOn) {
						audioSrc.volume = 0.8f;
				} else {
						audioSrc.volume = 0f;
				}
		}
}
