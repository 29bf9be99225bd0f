/*
 * Holds the global game state and score in one instance exposed through _instance by Awake. Each
 * frame it polls keys: Escape on Android calls EasySDK.CallExit, holding A sets timeScale to 0 and
 * holding S sets it back to 1.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
  //state
  public static int GAMESTATE_TITLE = 0;
  public static int GAMESTATE_PLAYING = 1;
  public static int GAMESTATE_END = 2;
  //parameter
  public int GameState = GAMESTATE_TITLE;
  public int Score = 0;
  public Transform firstBG;
  //instance
  public static GameManager _instance;
  void Awake(){
    _instance = this; 
  }
  void Update ()
	{
    if(Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape)) 
       { 
         EasySDK.CallExit(); 
       } 
       if (Input.GetKey (KeyCode.A)) { 
         Time.timeScale = 0f; 
       } 
       if (Input.GetKey (KeyCode.S)) { 
         Time.timeScale = 1f; 
       } 
	}
}
