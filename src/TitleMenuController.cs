/*
 * Runs the title screen. Awake sets the sound icon from the saved sound-effect state, and Start
 * plays the title music. OnEnable uses the static counter number to either show this menu or skip
 * straight to the help menu, and wires the eight buttons only when the menu stays visible. The
 * buttons open the help screen or overlay, call EasySDK for feedback and sharing, call SSWPlatform
 * for the ranking, or flip both sound settings.
 */
using UnityEngine;

public class TitleMenuController : MonoBehaviour
{
  //ui
  public GameObject HelpMenu;
  public GameObject mainMenu;
  public tk2dUIItem feedbackButton;
  public tk2dUIItem helpButton;
  public tk2dUIItem help;
  public tk2dUIItem shareButton;
  public tk2dUIItem soundButton;
  public tk2dUIItem startButton;
  public tk2dUIItem suishenwanButton;
  public tk2dUIItem world_rankingButton;
  public tk2dSlicedSprite musicSprite;

  //music
  public AudioClip enterClip;
  public AudioClip titleClip;

  /// <summary>
  /// Starts at 1 and rises with each enable; PauseMenuController and the ending menu's title button
  /// reset it to 1 before reloading. Example: after one title visit it is 2, so a reload without a
  /// reset opens the help menu directly.
  /// </summary>
  public static int number = 1;
  
  //init about sound
  void Awake()
  {
    // Awake runs before OnEnable, so the icon is correct as soon as the menu appears.
    ShowSoundEffectButton();
  }

  void Start(){
    BackgroundMusicController.Instance.Play(titleClip);
  }

  void OnEnable(){
    //for roll back from game
    if(number == 1)
      this.gameObject.SetActive(true);
    else{
      // Deactivating inside OnEnable triggers OnDisable at once; removing handlers that were never
      // added does nothing in C#.
      this.gameObject.SetActive(false);
      HelpMenu.gameObject.SetActive(true);
    }
    // The increment also happens on the enable that shows the title, so the next enable takes the
    // help branch unless something resets the counter.
    number++;
    // Once the object has hidden itself, return before subscribing, since OnDisable has already
    // run and would not remove these handlers.
    if(!this.gameObject.activeSelf)
      return;

    feedbackButton.OnClick += FeedBackButtonClick;
    helpButton.OnClick += HelpButtonClick;
    help.OnClick += HelpClick;
    shareButton.OnClick += ShareButtonClick;
    soundButton.OnClick += SoundButtionClick;
    startButton.OnClick += StartButtonClick;
    suishenwanButton.OnClick += SuishenwanButtonClick;
    world_rankingButton.OnClick += WorldRankingButtonClick;
  }
  void OnDisable(){
    feedbackButton.OnClick -= FeedBackButtonClick;
    helpButton.OnClick -= HelpButtonClick;
    help.OnClick -= HelpClick;
    shareButton.OnClick -= ShareButtonClick;
    soundButton.OnClick -= SoundButtionClick;
    startButton.OnClick -= StartButtonClick;
    suishenwanButton.OnClick -= SuishenwanButtonClick;
    world_rankingButton.OnClick -= WorldRankingButtonClick;
  }
  void FeedBackButtonClick(){
    EffectMusicController.Instance.Play(enterClip); 
    Debug.Log("feedback.........");
    EasySDK.CallFeedBack();
  }
  void HelpButtonClick(){
    EffectMusicController.Instance.Play(enterClip); 
    Debug.Log("help.........");
    help.gameObject.SetActive(true);
  }
  void HelpClick(){
    EffectMusicController.Instance.Play(enterClip); 
    Debug.Log("help 111111111111.........");
    help.gameObject.SetActive(false); 
  }
  void ShareButtonClick(){
    EffectMusicController.Instance.Play(enterClip);
    Debug.Log("share.........");
    EasySDK.CallShare("疯狂的石头，我有我个性，我有我风格！这石头很凶很疯狂，超刺激，你敢来秀吗？哈哈~~~~");
  }
  void SoundButtionClick(){
    Debug.Log("speak.....");

    // Both states flip together, so one button controls effects and music, while the icon follows
    // only the effect state.
    PlayerPrefsController.Instance.ChangeSoundEffectState();
    PlayerPrefsController.Instance.ChangeBgMusicState();

    ShowSoundEffectButton();
  }
  void StartButtonClick(){
    EffectMusicController.Instance.Play(enterClip); 
    Debug.Log("start.........");

    this.gameObject.SetActive(false);
    // Activating HelpMenu runs its Start, which switches the background music to the in-game clip.
    HelpMenu.gameObject.SetActive(true);
  }
  void SuishenwanButtonClick(){
    EffectMusicController.Instance.Play(enterClip); 
    Debug.Log("suishenwan.........");
  }
  void WorldRankingButtonClick(){
    EffectMusicController.Instance.Play(enterClip); 
    Debug.Log("world ranking.........");
    SSWPlatform.ShowRank();
  }
  void ShowSoundEffectButton()
  {
    if(PlayerPrefsController.Instance.soundEffectState == AudioState.turnOn)
    {
      musicSprite.spriteId = musicSprite.GetSpriteIdByName("sound_on");
    }
    else
    {
      musicSprite.spriteId = musicSprite.GetSpriteIdByName("sound_off");
    }
  }
}
