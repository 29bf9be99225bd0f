/*
 * Pause menu opened by PlayerController.PauseButtonClick, which froze time and set isPause.
 * Continue clears isPause, restores timeScale, hides the menu and returns the state to playing.
 * Return reloads scene 1 with the title counter reset.
 */
using UnityEngine;

public class PauseMenuController : MonoBehaviour {

  //ui
  public tk2dUIItem continueButton;
  public tk2dUIItem returnButton;

  public AudioClip enterClip;
  
  void OnEnable(){
    continueButton.OnClick += ContinueButtonClick;
    returnButton.OnClick += returnButtonClick;
  }
  void OnDisable(){
    continueButton.OnClick -= ContinueButtonClick;
    returnButton.OnClick -= returnButtonClick;
  }
  void ContinueButtonClick()
  {
    EffectMusicController.Instance.Play(enterClip); 
    PlayerController.isPause = false;
    Time.timeScale = 1;
    this.gameObject.SetActive (false);
    GameManager._instance.GameState = GameManager.GAMESTATE_PLAYING;
    PlayerController.isPause = false;
  }
  void returnButtonClick()
  {  
    EffectMusicController.Instance.Play(enterClip); 
    PlayerController.isPause = false;
    Debug.Log("return ......");

    this.gameObject.SetActive (false);
    Application.LoadLevel (1);
    TitleMenuController.number = 1;
    // Time.timeScale is global and survives LoadLevel, so without this the reloaded scene would
    // stay frozen at 0.
    Time.timeScale = 1;
    GameManager._instance.GameState = GameManager.GAMESTATE_TITLE;
  }
}
