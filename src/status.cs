/*
 * Keeps its object across scenes. Main sizes its GUITexture into a full-width strip 8% of the
 * screen high, with y at 93% of the screen height.
 */
using UnityEngine;

[System.Serializable]
public class status : MonoBehaviour {
 public void Awake(){
 DontDestroyOnLoad(this.gameObject);
 }
 
 public void  Main (){
 var inset = this.GetComponent<GUITexture>().pixelInset;
 inset.width = Screen.width;
 inset.height = Screen.height * 0.08f;
 inset.x = 0;
 inset.y = Screen.height - Screen.height * 0.07f;
 this.GetComponent<GUITexture>().pixelInset = inset;
 }
 
} 
