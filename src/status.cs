using UnityEngine;

[System.Serializable]
public class status : MonoBehaviour {
 public void Awake(){
 DontDestroyOnLoad(this.gameObject);
 }
 
 public void  Main (){
 int w = Screen.width;
 var inset = this.GetComponent<GUITexture>().pixelInset;
 inset.width = w;
 this.GetComponent<GUITexture>().pixelInset = inset;
 var h = Screen.height * 0.08f;
 inset = this.GetComponent<GUITexture>().pixelInset;
 inset.height = h;
 this.GetComponent<GUITexture>().pixelInset = inset;
 int x = 0;
 inset = this.GetComponent<GUITexture>().pixelInset;
 inset.x = x;
 this.GetComponent<GUITexture>().pixelInset = inset;
 float y = Screen.height - Screen.height * 0.07f;
 inset = this.GetComponent<GUITexture>().pixelInset;
 inset.y = y;
 this.GetComponent<GUITexture>().pixelInset = inset;
 }
 
} 
