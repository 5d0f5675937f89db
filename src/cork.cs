using UnityEngine;

[System.Serializable]
public class cork : MonoBehaviour {
 public void  Main ()
 {
 int wi = Screen.width;
 var inset = GetComponent<GUITexture>().pixelInset;
 inset.width = wi;
 GetComponent<GUITexture>().pixelInset = inset;
var h = Screen.height * 0.92f;
 inset = GetComponent<GUITexture>().pixelInset;
 inset.height = h;
 GetComponent<GUITexture>().pixelInset = inset;
 }
}
