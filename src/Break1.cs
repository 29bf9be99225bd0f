/*
 * Runs one pooled meteor fragment. On enable it sets its sprite and launches upward with a random
 * velocity. It is recycled on touching "Back", half a second after touching "Player" (while "Yan"
 * plays), or once it falls below y -6.2.
 */
using UnityEngine;
using System.Collections;

public class Break1 : MonoBehaviour
{
		
		void OnEnable ()
		{
				gameObject.GetComponent<tk2dSprite> ().SetSprite ("main_meteor_break_1");
				Move ();
		}

		void Random_Up ()
		{
				// Rises by a random amount over one second, then the oncomplete callback runs
				// Random_Down on this object, which drops it 13 units.
				iTween.MoveBy (gameObject, iTween.Hash ("amount", new Vector3 (Random.Range (-4.0f, 4.0f), Random.Range (3.5f, 6.0f), 0), "time", 1f, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "Random_Down", "oncompletetarget", gameObject));
		}

		void Random_Down ()
		{
				iTween.MoveBy (gameObject, iTween.Hash ("amount", new Vector3 (Random.Range (-0.4f, 0.4f), -13, 0), "time", 1f, "easetype", iTween.EaseType.easeInSine));
		}

		void Move ()
		{     
				rigidbody2D.velocity = new Vector2 (Random.Range (-2.0f, 2.0f), Random.Range (8.0f, 12.0f));
		}

		void OnTriggerEnter2D (Collider2D other)
		{
				if (other.tag == "Back") {
			
						this.Recycle ();
		
				}
				
				if (other.tag == "Player") {
						GetComponent<tk2dSpriteAnimator> ().Play ("Yan");
						StartCoroutine (Re ());
						
				}
				
		}

		IEnumerator Re ()
		{
				yield return new WaitForSeconds (0.5f);
				this.Recycle ();
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (transform.position.y < -6.2) {
						this.Recycle ();
				}
	
		}
}
