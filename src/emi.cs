/*
 * Persists across scene loads and gives every scene except startScene and preloader a quit prompt.
 * Escape or the exit button pauses time and shows yes and no buttons: yes quits and no resumes
 * time. In the preloader it moves on to the menu scene unless loadingPart is set.
 */
using UnityEngine;

[System.Serializable]
public class emi : MonoBehaviour
{
	private GameObject loading;
	private bool sure;
	public string gameID;
	public Texture yes, no, exit, backg;
	public bool loadingPart;
	public string moreGamesLink;
	
	public void  Awake (){
		DontDestroyOnLoad(this);
		}
		
		public void  Start (){
		loading = GameObject.Find("loading");
		}
		
	 public void  Update (){
		if(Input.GetKeyDown(KeyCode.Escape) && Application.loadedLevelName != "startScene" && Application.loadedLevelName != "preloader"){
			Time.timeScale = 0;
			sure  = true;
		}
		
		// This check runs every frame, so the menu load is requested on each frame spent in the
		// preloader while loadingPart is false.
		if (loadingPart == false && Application.loadedLevelName == "preloader") {
		 Application.LoadLevel("menu");}
	
	}
	
	public void  OnGUI (){
		GUI.backgroundColor = new Color(0,0,0,0);
		if(Application.loadedLevelName != "startScene" && Application.loadedLevelName != "preloader"){
			if(sure == false)
			{
				if(GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.025f, Screen.height * 0.08f, Screen.height * 0.08f), exit) )
				      {
				            Time.timeScale = 0;
				            sure = true;
				      }      
			} else if (sure == true){
				if(GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0f, Screen.width * 0.15f, Screen.height * 0.1f),yes) )
					Application.Quit();
					else if(GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0f, Screen.width * 0.15f, Screen.height * 0.1f),no) )
				{
				Time.timeScale = 1;
				sure = false;}
				}
	}
	}
	
	public void  Main(){}
}
