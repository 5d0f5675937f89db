/*
 * Race finish trigger. If the rival tagged bruno crosses first, num becomes 1 and the player
 * tagged me is marked loser; otherwise the player is the winner. The player's crossing switches to
 * camera2, and after 1.5 s the shared gears and speeds are reset and the afterraace scene loads.
 */
using UnityEngine;

[System.Serializable]
public class finish : MonoBehaviour {
 public int num = 0;
 public string stat;
 public float n;
 public bool count = false;
 public GameObject camera1, camera2;
 public string cams = "cam1";
 public GameObject starter;
 
 public void  Start (){
 starter = GameObject.Find("starter");
 }
 
 public void OnTriggerEnter(Collider other) {
 
 if(other.tag == "me"){
 cams = "cam2";
  if(num == 0)
 {stat = "winner"; count = true;}
 else  if(num == 1)
  {stat = "loser"; count = true;}
 }
 else if(other.tag == "bruno" && num == 0){num +=1;
 }
 
 }
 
 public void  Update (){
 if(cams == "cam1"){camera1.GetComponent<Camera>().enabled = true; camera2.GetComponent<Camera>().enabled = false;}
 else   if(cams == "cam2"){camera1.GetComponent<Camera>().enabled = false; camera2.GetComponent<Camera>().enabled = true;}
 if(count == true)n += Time.deltaTime;
 
 if(n >= 1.5f)
 {
 count = false;
 EnemyBehaviour.gear = 1;
  EnemyBehaviour.sped = 1.5f;
  carGo.gear= 1;
 carGo.sped = 1;
 cams = "cam1";
 Application.LoadLevel("afterraace");
 }
 }
 public void  Main (){}
}
