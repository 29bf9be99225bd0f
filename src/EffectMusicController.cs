/*
 * Plays sound effects from one persistent object. Clips are played as one-shots at the main
 * camera's position, and a button click clip is loaded once from Resources. Volume is 0.5 or 0
 * depending on PlayerPrefsController.Instance.soundEffectState.
 */
using UnityEngine;

public class EffectMusicController : MonoBehaviour {
	
	private static EffectMusicController instance;
	private GameObject   cameraTemp;
	
	public static EffectMusicController Instance{
		get{
			if (instance == null) {
				instance = FindObjectOfType (typeof(EffectMusicController)) as EffectMusicController;
				if (instance == null) {
					// A controller created here gets the GameObject name "AudioController".
					instance = new GameObject("AudioController").AddComponent<EffectMusicController>();
				}
				
			}
			return instance;
		}
	}
	
	private AudioSource audioSrc;
	private AudioClip buttonAudioClip;
	private void Awake()
	{
		cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad(gameObject);
			
			// Only the first instance loads the clip, because later copies are destroyed before
			// reaching this point.
			buttonAudioClip = (AudioClip)Resources.Load("button_click");
			
		} else if (instance != this) {
			
			Destroy(gameObject);
			return;
			
		}
		
		Setup();
	}
	
	// One time setup to get handle to audio source, or add one if we don't have one
	private void Setup () 
	{
		if(audioSrc == null) {
			audioSrc = gameObject.GetComponent<AudioSource>();
			
		}
		
		// Volume is applied only when the source is added, so CheckSoundEffectState has to be
		// called again after the setting changes.
		if(audioSrc == null) {
			audioSrc = gameObject.AddComponent<AudioSource>();
			audioSrc.playOnAwake = false;
			CheckSoundEffectState();
		}
	}
	
	public void Play (AudioClip clip)
	{				
		if(camera == null)
		{
			cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");
		}
		// Moving to the camera first makes each one-shot sound from where the main camera is.
		gameObject.transform.position = cameraTemp.transform.position;
		audioSrc.PlayOneShot(clip);
	}
	
	public void Stop () {
		audioSrc.Stop();
	}
	
	public void PlayButtonAudio () {
		
		if(camera == null)
		{
			cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");
		}
		
		gameObject.transform.position = cameraTemp.transform.position;
		audioSrc.PlayOneShot(buttonAudioClip);
	}
	
	public void CheckSoundEffectState () 
	{
		
		if (PlayerPrefsController.Instance.soundEffectState == AudioState.turnOn) {
			audioSrc.volume = 0.5f;
		}else{
			audioSrc.volume = 0f;
		}
	}
}
