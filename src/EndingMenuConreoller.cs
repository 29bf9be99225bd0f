/*
 * Drives the end-of-game screen. Start plays the result music, and the three buttons are wired to
 * handlers only while the object is enabled. ShowTopScore is called by PlayerController after the
 * player dies. It merges the finished score into the three best scores kept in PlayerPrefs, shows
 * them, saves them back and reports the score to SSWPlatform.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EndingMenuConreoller : MonoBehaviour
{
  //ui
  public tk2dUIItem resumeButton;
  public tk2dUIItem returnTitleButton;
  public tk2dUIItem recommendButton;
  public tk2dTextMesh[] text;
  public tk2dSprite newRecod;
  public GameObject emitterObject;
  public GameObject emitter1;
  public GameObject emitter2;

  //score
  private int[] score = new int[4];
  private int currentScore;
  public static int Top1Score;
  private int Top2Score;
  private int Top3Score;

  //music
  public AudioClip enterClip;
  public AudioClip resultClip;

  //instance
  public static EndingMenuConreoller _instance;
  /// <summary>
  /// Awake runs when the menu is first activated, so PlayerDie's SetActive(true) sets _instance
  /// before it calls ShowTopScore.
  /// </summary>
  void Awake(){
    _instance = this;
  }

  //初始化
	void Start ()
  {
    BackgroundMusicController.Instance.Play(resultClip);
    for(int i=0; i<score.Length; i++){
      score[i] = 0;
    }
	}
	
	void Update ()
  {
	}

  void OnEnable(){
    resumeButton.OnClick += ResumeButtonClick;
    returnTitleButton.OnClick += ReturnTitleButtonClick;
    recommendButton.OnClick += RecommendButtonClick;
  }
  void OnDisable(){
    resumeButton.OnClick -= ResumeButtonClick;
    returnTitleButton.OnClick -= ReturnTitleButtonClick;
    recommendButton.OnClick -= RecommendButtonClick;
  }
  /// <summary>
  /// Unlike ReturnTitleButtonClick, this leaves TitleMenuController.number unchanged. After the
  /// first title visit it is already 2 or more, so the reloaded scene skips straight to the help
  /// menu.
  /// </summary>
  void ResumeButtonClick(){
    EffectMusicController.Instance.Play(enterClip);
    Debug.Log("resume........."); 
    Application.LoadLevel(1);
    GameManager._instance.GameState = GameManager.GAMESTATE_TITLE;
  }
  void ReturnTitleButtonClick(){
    EffectMusicController.Instance.Play(enterClip);
    Debug.Log("return title........."); 
    Application.LoadLevel(1);
    GameManager._instance.GameState = GameManager.GAMESTATE_TITLE;
    // Resetting to 1 makes TitleMenuController.OnEnable show the title menu after the reload.
    TitleMenuController.number = 1;
  }
  void RecommendButtonClick(){
    EffectMusicController.Instance.Play(enterClip);
    Debug.Log("recommend.............");
    EasySDK.CallShare("疯狂的石头 我在这里等你 我用"+ GameManager._instance.Score +"颗陨石砸死了那个可恨的家伙，你有想砸的人吗？来吧，不要客气，让我们一起疯狂吧，伙伴们！");
  }
  
  public void ShowTopScore(int nowScore){
    // Slot 3 holds the new score and slots 0 to 2 hold ranks one to three; PlayerPrefs.GetInt
    // returns 0 for keys never saved.
    score[3] = nowScore;
    score[0] = PlayerPrefs.GetInt("Best Score1");
    score[1] = PlayerPrefs.GetInt("Best Score2");
    score[2] = PlayerPrefs.GetInt("Best Score3");
    
    // Example: with stored 50, 30, 10 and a new score of 40, the second branch gives 50, 40, 30. A
    // new score of 5 matches no branch and leaves the list unchanged.
    if(score[3] >= score[2] && score[3] < score[1]){
      score[2] = score[3];
    }
    else if(score[3] >= score[1] && score[3] < score[0]){
      score[2] = score[1];
      score[1] = score[3];
    }
    else if(score[3] >= score[0]){
      score[2] = score[1];
      score[1] = score[0];
      score[0] = score[3];
      StartCoroutine(NewRecord());
    }
    
    text[0].text = score[0].ToString()+"顆";
    text[1].text = score[1].ToString()+"顆";
    text[2].text = score[2].ToString()+"顆";
    // The last line shows the finished score even when it did not enter the top three.
    text[3].text = nowScore.ToString()+"顆";

    //save
    PlayerPrefs.SetInt("Best Score1",score[0]);
    PlayerPrefs.SetInt("Best Score2",score[1]);
    PlayerPrefs.SetInt("Best Score3",score[2]);
    SSWPlatform.ReportScore(nowScore.ToString());
  }

  IEnumerator NewRecord(){
      yield return new WaitForSeconds(1f);
      Debug.Log("new record...........");
      newRecod.gameObject.SetActive(true);
      newRecod.renderer.enabled = true;
  }
}
