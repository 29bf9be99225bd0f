/*
 * Runs the player and the play loop. Holding the left or right button sets isPress and disables
 * that button, and Update moves the player toward the side whose button is disabled. A coroutine
 * spawns pooled meteors faster as the score rises, and the backgrounds change at scores 10 and 20.
 * Touching a meteor or fragment sets the static isStop, which halts movement and spawning. After
 * the death animation the ending menu appears and the score goes to
 * EndingMenuConreoller.ShowTopScore.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour{
  //js and ani
  private tk2dSprite playerSprite;
  private tk2dSpriteAnimator playerAnimation;

  //menu
  public GameObject mainMenu;
  public GameObject pauseMenu;
  public GameObject endingMenu;

  //bg
  public tk2dSprite main_bg;
  public tk2dSprite main_house;
  public tk2dSprite main_ground;
  public tk2dSprite clound;
  public tk2dSpriteAnimator smoke1Animation;

  //input
  public tk2dUIItem leftButton;
  public tk2dUIItem rightButton;
  public tk2dUIItem pauseButton;

  //score
  public tk2dTextMesh scoreText;

  //move
  public float playerMoveSpeed = 5f;
  private tk2dSlicedSprite leftSprite;
  private tk2dSlicedSprite rightSprite;
  public bool isPress;

  //meteor
  public Meteor meteorObject;

  //stop game
  public static bool isStop = false;
  /// <summary>
  /// Both flags are static, so they keep their values across scene reloads; OnEnable clears
  /// isPause, and Start clears isStop only when play starts.
  /// </summary>
  public static bool isPause;

  void Awake()
  {
    // The sliced sprite on each button's first child is tinted gray while that side is held.
    leftSprite = leftButton.transform.GetChild(0).gameObject.GetComponent<tk2dSlicedSprite>();
    rightSprite = rightButton.transform.GetChild(0).gameObject.GetComponent<tk2dSlicedSprite>();
    leftSprite.enabled = true;
    rightSprite.enabled = true;
  }

  //init
  void OnEnable ()
  {
    //init background
    main_bg.GetComponent<tk2dSprite>().SetSprite("main_back_1_1");
    main_house.GetComponent<tk2dSprite>().SetSprite("main_back_1_3"); 
    main_ground.GetComponent<tk2dSprite>().SetSprite("main_ground_1");
    clound.GetComponent<tk2dSprite>().SetSprite("main_cloud_1");

    //pause false
    isPause = false;

    //ui
    GetComponent<BoxCollider2D>().enabled = true;
    // Movement starts on OnDown and stops on OnUp, so holding a button keeps the player moving.
    leftButton.OnDown += LeftButtonClick;
    rightButton.OnDown += RightButtonClick;
    leftButton.OnUp += AllButtonEvent;
    rightButton.OnUp += AllButtonEvent;
    pauseButton.OnClick += PauseButtonClick;
  }

  //clear
  void OnDisable()
  {
    leftButton.OnDown -= LeftButtonClick;
    rightButton.OnDown -= RightButtonClick;
    leftButton.OnUp -= AllButtonEvent;
    rightButton.OnUp -= AllButtonEvent;
    pauseButton.OnClick -= PauseButtonClick;
  }
  //left click
  void LeftButtonClick(){
    Debug.Log("left button........");
    // A button's enabled flag doubles as the direction state, and the disabled one marks the held
    // side.
    if(!leftButton.enabled){
      return;
    }   
    leftButton.enabled = false;
    leftSprite.color = Color.gray;
    rightButton.enabled = true;
    rightSprite.color = Color.white;
    isPress = true;
  }
  void RightButtonClick(){
    Debug.Log("right button.........");
    if(!rightButton.enabled){
      return;
    }
    rightButton.enabled = false;
    rightSprite.color = Color.gray;
    leftButton.enabled = true;
    leftSprite.color = Color.white;
    isPress = true;
  }
  /// <summary>
  /// Release re-enables both buttons even after death; movement stays blocked by isStop in Update.
  /// </summary>
  void AllButtonEvent(){
    // After death the idle animation is skipped so it does not replace playerDie.
    if(!isStop){
      leftButton.enabled = true;
      leftSprite.color = Color.white;
      rightButton.enabled = true;
      rightSprite.color = Color.white;
      isPress = false;
      playerAnimation.Play("playerStay");
    }
    else{
      leftButton.enabled = true;
      leftSprite.color = Color.white;
      rightButton.enabled = true;
      rightSprite.color = Color.white;
      isPress = false;
    }
  }
  void PauseButtonClick(){
    isPause = true;
    // timeScale 0 freezes deltaTime movement and the scaled WaitForSeconds in CreatMeteor.
    // Continue restores the time and the playing state in one handler, so the spawn loop finds the
    // state playing again after its wait.
    Time.timeScale = 0;
    pauseMenu.gameObject.SetActive(true);
    // Leaving the playing state also makes Update skip the score text and movement until Continue.
    GameManager._instance.GameState = GameManager.GAMESTATE_TITLE;
  }

  void Start(){
    //init js and ani
    playerSprite = GetComponent<tk2dSprite>();
    playerAnimation = GetComponent<tk2dSpriteAnimator>();
    //初始化meteor对象池
    meteorObject.CreatePool();
    //测试游戏运行
    if(GameManager._instance.GameState == GameManager.GAMESTATE_PLAYING){
      isStop = false;
      StartCoroutine(CreatMeteor());
    }
  }
  
  //player move & update state
  void Update()
  { 
    //ui
    if(GameManager._instance.GameState == GameManager.GAMESTATE_PLAYING && (!isPause))
    {
      //score update
      scoreText.text = GameManager._instance.Score + "顆";
      //right move
      if(isPress && leftButton.enabled && !isStop)
      {
        PlayerMove_Right();
      }
      //left move
      if(isPress && rightButton.enabled && !isStop)
      {
        PlayerMove_Left();
      }
      //background update
      if(GameManager._instance.Score == 10){
        main_bg.GetComponent<tk2dSprite>().SetSprite("main_back_2_1");
        main_house.GetComponent<tk2dSprite>().SetSprite("main_back_2_3");
        main_ground.GetComponent<tk2dSprite>().SetSprite("main_ground_2");
        clound.GetComponent<tk2dSprite>().SetSprite("main_cloud_2");
        smoke1Animation.gameObject.SetActive(true);
        smoke1Animation.Play("Smoke1");
      }
      if(GameManager._instance.Score == 20){
        main_bg.GetComponent<tk2dSprite>().SetSprite("main_back_3_1");
        main_house.GetComponent<tk2dSprite>().SetSprite("main_back_3_4");
        main_ground.GetComponent<tk2dSprite>().SetSprite("main_ground_3");
        clound.GetComponent<tk2dSprite>().SetSprite("main_cloud_3");
        smoke1Animation.Play("Smoke2");
      }
    }
  }
  //moveright animation
  void PlayerMove_Right()
  { 
    // A negative x scale in PlayerMove_Left mirrors the sprite to face left; this restores it to
    // face right.
    transform.localScale = new Vector3(1f,1f,1f);
    playerAnimation.Play("playerMove");
    transform.Translate(Vector3.right*playerMoveSpeed*Time.deltaTime);
  }
  //moveleft animation
  void PlayerMove_Left()
  { 
    transform.localScale = new Vector3(-1f,1f,1f);
    playerAnimation.Play("playerMove");
    transform.Translate(Vector3.left*playerMoveSpeed*Time.deltaTime);
  }

  //judge border
  void OnTriggerEnter2D (Collider2D other) {
    if(other.tag == "Left_border"){
      // Borders clamp x to ±3, the same range meteors spawn in.
      transform.position = new Vector3(-3f, transform.position.y, transform.position.z);
    }
    if(other.tag == "Right_border"){
      transform.position = new Vector3(3f, transform.position.y, transform.position.z);
    }
    if(other.tag == "Meteor" || other.tag == "Break1" || other.tag == "Break2" || other.tag == "Break3"){
      StartCoroutine(PlayerDie());
      // Disabling the collider means only one PlayerDie runs even if several pieces touch the
      // player.
      GetComponent<BoxCollider2D>().enabled = false;
    }
  }

  //create meteor
  IEnumerator CreatMeteor() 
  {
    while(GameManager._instance.GameState == GameManager.GAMESTATE_PLAYING && isStop==false){
      // The three checks are separate ifs, evaluated after each wait. If the score reaches 10
      // during the 3 s wait, the 2.5 s wait also runs, giving 5.5 s before that spawn.
      if(GameManager._instance.Score < 10){
        yield return new WaitForSeconds (3f);
      }
      if(GameManager._instance.Score>=10 && GameManager._instance.Score<20){
        yield return new WaitForSeconds (2.5f);
      }
      if(GameManager._instance.Score >= 20){
        yield return new WaitForSeconds (2f);
      }
      // Meteors start at a random x between -3 and 3, above the screen at y 6.
      Vector3 Meteor_pos = new Vector3(Random.Range(-3f, 3f), 6f, -2f);
      meteorObject.Spawn(Meteor_pos);
      meteorObject.GetComponent<Meteor>().meteorMoveSpeed = 5f;
    }
  }
  //player die
  IEnumerator PlayerDie()
  {
    // isStop ends CreatMeteor's loop at its next check and blocks movement in Update.
    isStop = true;
    leftButton.enabled = false;
    rightButton.enabled = false;
    playerAnimation.Play("playerDie");
    yield return new WaitForSeconds(2.0f);
    // The end state makes Update stop and lets meteors below y = -6.2 recycle.
    GameManager._instance.GameState = GameManager.GAMESTATE_END;
    mainMenu.gameObject.SetActive(false);
    // The ending menu is activated before the call below, so its Awake has set _instance.
    endingMenu.gameObject.SetActive(true);
    //score save
    EndingMenuConreoller._instance.ShowTopScore(GameManager._instance.Score);
  }
}
