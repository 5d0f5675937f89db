/*
 * Stretches the GUITexture to the full screen width and 92% of the screen height.
 */
using UnityEngine;

[System.Serializable]
public class cork : MonoBehaviour {
 public void  Main ()
 {
 var inset = GetComponent<GUITexture>().pixelInset;
 inset.width = Screen.width;
 inset.height = Screen.height * 0.92f;
 GetComponent<GUITexture>().pixelInset = inset;
 }
}
