/*
 * Help screen shown between the title menu and play. Its start item hides this screen, activates
 * the main game menu and switches GameState to playing.
 */
using UnityEngine;

public class HelpMenuConreoller : MonoBehaviour
{
  //ui
  public tk2dUIItem help_enterGame;
  public GameObject mainMenu;

  //music
  public AudioClip enterClip;
  public AudioClip inGameClip;

  //init
  void Start(){
    BackgroundMusicController.Instance.Play(inGameClip);
  }

  void OnEnable(){
    help_enterGame.OnClick += Help_enterGameClick;
  }

  void OnDisable(){
    help_enterGame.OnClick -= Help_enterGameClick;
  }

  void Help_enterGameClick(){
    EffectMusicController.Instance.Play(enterClip);
    Debug.Log("help enter Game  111111111111.........");
    this.gameObject.SetActive(false);
    mainMenu.gameObject.SetActive(true);
    // Setting the state after activating mainMenu still works, because PlayerController.Start runs
    // later, before its first Update. Start only begins spawning meteors if the state is playing.
    GameManager._instance.GameState = GameManager.GAMESTATE_PLAYING;
  }
}
