/*
 * Survives scene loads. When the loaded scene changes to menu, it raises ExitCanvas to sorting
 * order 1; level holds the last scene seen, so this runs once per change.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class setLayers : MonoBehaviour {
 public string level;
 private GameObject exitC;
 private GameObject sageataC;
 
 public void Awake(){
 DontDestroyOnLoad(this);
 }

 public void  Start (){
 exitC = GameObject.Find("ExitCanvas");
 sageataC = GameObject.Find("SageataCanvas");
 }
 
 public void Update(){
 	if(Application.loadedLevelName != level)
 	{
 		if(Application.loadedLevelName == "menu")
 		{
 			exitC.GetComponent<Canvas>().sortingOrder = 1;
 		}
 		level = Application.loadedLevelName;
 	}
 }
 
 public void Main(){}

}
