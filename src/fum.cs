/*
 * Starts the attached particle system once, 14.5 seconds after timp starts counting.
 */
using UnityEngine;

[System.Serializable]
public class fum : MonoBehaviour {
 public float timp;
 public bool scoate = true;
 
 public void  Update (){
 timp += Time.deltaTime;
 if(timp >= 14.5f && scoate == true){
 GetComponent<ParticleSystem>().Play();
 scoate = false;
 }
 }
 
 public void  Main ()
 {
  timp = 0;
 }
}
