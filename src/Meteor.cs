/*
 * Moves one pooled falling meteor and plays its impact. Each enable resets the rotation, sprite,
 * collider, the first child's renderer, the colour and the speed. Update moves the meteor down by
 * meteorMoveSpeed units per second. Touching the Back-tagged object scores a point, spawns a
 * crater and six fragments, and recycles the meteor after 1.3 s. Touching the Player plays a
 * different animation and recycles it after 0.9 s.
 */
using UnityEngine;
using System.Collections;

public class Meteor : MonoBehaviour
{
  //judge
  public static bool isHitPlayer = false;

  //move
  private tk2dSprite meteorSprite;
  private tk2dSpriteAnimator meteorAnimation;
  public float meteorMoveSpeed;

  //object
  public Crater main_crater;
  public Break1 break_1;
  public Break2 break_2;
  public Break3 break_3;
  
  void Awake()
  {
    meteorSprite = GetComponent<tk2dSprite>();
    meteorAnimation = GetComponent<tk2dSpriteAnimator>();
  }
  
  //init   
  void OnEnable()
  {
    // A pooled meteor comes back with the state its last impact left, so each field the coroutines
    // change is restored here.
    transform.rotation = Quaternion.identity;
    gameObject.GetComponent<tk2dSprite>().SetSprite("main_meteor"); 
    GetComponent<BoxCollider2D>().enabled = true;
    transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().renderer.enabled = true;  
    meteorSprite.color = new Color(1,1,1,1);
    meteorMoveSpeed = 5f;
  }
  void Start(){
    meteorMoveSpeed = 5f;
    main_crater.CreatePool();
    break_1.CreatePool();
    break_2.CreatePool();
    break_3.CreatePool();
  }
  
  //meteor move
  void Update ()
  {
    transform.Translate (Vector3.down * meteorMoveSpeed * Time.deltaTime); 

    // Below y = -6.2 a meteor is recycled only when the state is not playing, for example after
    // PlayerDie sets GameState to end.
    if (transform.position.y < -6.2f && GameManager._instance.GameState != GameManager.GAMESTATE_PLAYING) {
      this.Recycle();
    } 
  }

  //meteor crash
  void OnTriggerEnter2D (Collider2D other) {
    if(other.tag == "Back"){
      isHitPlayer = false;
      GameManager._instance.Score++;
      StartCoroutine(MeteorFire());
      // Disabling the collider stops this meteor from scoring again while its impact plays.
      GetComponent<BoxCollider2D>().enabled = false;
    }
    if(other.tag == "Player"){
      isHitPlayer = true;
      StartCoroutine(MeteorYan()); 
    }  
  }

  IEnumerator Re()
  {
    yield return new WaitForSeconds (0.2f);
    Vector3 break_Pos = new Vector3(transform.position.x, transform.position.y+0.2f, transform.position.z);
    if(!isHitPlayer)
    {
      break_1.Spawn(break_Pos);
      break_1.Spawn(break_Pos);
      break_1.Spawn(break_Pos);
      break_2.Spawn(break_Pos);
      break_2.Spawn(break_Pos);
      break_3.Spawn(break_Pos);
    }
    yield return new WaitForSeconds (1.5f);
    meteorMoveSpeed = 5f;
    gameObject.GetComponent<tk2dSprite>().SetSprite("main_meteor"); 
    transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().renderer.enabled = true;
    this.Recycle ();
  }
  
  IEnumerator MeteorFire()
  {
    //init
    meteorAnimation.Play("Fire");
    // A speed of 0 stops Update's movement, so the impact animation plays in place.
    meteorMoveSpeed = 0;
    transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().renderer.enabled = false;

    //fire
    Vector3 meteor_Pos = new Vector3(transform.position.x, transform.position.y - 0.35f, transform.position.z);
    main_crater.Spawn(meteor_Pos);

    //hit meteor
    Vector3 break_Pos = new Vector3(transform.position.x, transform.position.y+0.2f, transform.position.z);
    if(!isHitPlayer)
    {
      break_1.Spawn(break_Pos);
      break_1.Spawn(break_Pos);
      break_1.Spawn(break_Pos);
      break_2.Spawn(break_Pos);
      break_2.Spawn(break_Pos);
      break_3.Spawn(break_Pos);
    }

    yield return new WaitForSeconds (0.8f);
    // Zero alpha hides the sprite while the object stays active until Recycle, 0.5 s later.
    meteorSprite.color = new Color(0,0,0,0f);
    yield return new WaitForSeconds (0.5f);
    this.Recycle ();
  }
  
  IEnumerator MeteorYan()
  {
    //init
    meteorAnimation.Play("Yan");
    meteorMoveSpeed = 0;
    transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().renderer.enabled = false;
    yield return new WaitForSeconds (0.4f);
    // The timing is 0.4 s of the Yan animation, then hidden, then recycled 0.5 s later.
    meteorSprite.color = new Color(0,0,0,0f);
    yield return new WaitForSeconds (0.5f);
    this.Recycle();
    yield return new WaitForSeconds (0.5f);
    meteorMoveSpeed = 5f;
  }
}
