/*
 * Runs one pooled meteor fragment with its own sprite. Its upward launch speed ranges from 6 to
 * 12, wider than the other fragments. It is recycled on "Back", half a second after "Player", or
 * below y -6.2.
 */
using UnityEngine;
using System.Collections;

public class Break3 : MonoBehaviour
{
	
		void OnEnable ()
		{
				gameObject.GetComponent<tk2dSprite> ().SetSprite ("main_meteor_break_3");
				Move ();
		}
		
		void Move ()
		{
				rigidbody2D.velocity = new Vector2 (Random.Range (-2.0f, 2.0f), Random.Range (6.0f, 12.0f));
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
