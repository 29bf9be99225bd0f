/*
 * Fades a spawned crater from opaque white to fully transparent over two seconds with iTween, then
 * returns it to its pool.
 */
using UnityEngine;
using System.Collections;

public class Crater : MonoBehaviour
{
  void OnEnable(){
    transform.renderer.material.color = new Color(1f,1f,1f,1f);
    StartCoroutine(Change());
  }
  IEnumerator Change(){
    iTween.ColorTo(gameObject,new Color(1f,1f,1f,0f),2f);
    yield return new WaitForSeconds(2f);
    this.Recycle();
  }
  void OnDisable(){
    iTween.Stop(gameObject);
  }
}
