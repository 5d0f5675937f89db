/*
 * Plays a timed intro from timp, the seconds counted since timp was reset. The object rides
 * camera1 until 13 s, then moves to camera2 with door and start sounds, plays its own clip at 15 s
 * and loads the garage scene after 19 s. Meanwhile OnGUI shows two caption textures in turn.
 */
using UnityEngine;

[System.Serializable]
public class control : MonoBehaviour
{
	public float timp = 0;
	public GameObject camera1, camera2, camera3, man;
	/// <summary>
	/// One-shot flags: each sound plays once, then its flag is switched off.
	/// </summary>
	public bool canta = true, cantausa = true, urca = true, trece = true, incepe= true;
	public AudioClip usa, getin, start;
	public Texture2D text1, text2;

	public void  Update ()
	{
		timp += Time.deltaTime;
		if(timp < 13){
			gameObject.transform.position = camera1.transform.position;
			if(timp >= 8 && urca == true){
			  GetComponent<AudioSource>().PlayOneShot(getin);
			  urca = false;
				}
			}else if(timp >= 13 && timp <14){
				if(timp > 13 && cantausa == true){
				gameObject.transform.position = camera2.transform.position;
				GetComponent<AudioSource>().volume = 1;
				GetComponent<AudioSource>().PlayOneShot(usa);
				cantausa = false;
				}
				if(timp >= 13.2f && incepe == true){
					GetComponent<AudioSource>().PlayOneShot(start);
					incepe = false;
					}
				} else if(timp >= 14 && timp < 19){
					if(timp >= 15 && canta == true){
						GetComponent<AudioSource>().Play();
						canta = false;
						}
					} else if(timp > 19 && trece == true)Application.LoadLevel("garage");
	}
	
	public void OnGUI ()
	{
	 GUI.skin.box.alignment = TextAnchor.MiddleCenter;
	 GUI.backgroundColor = new Color(0,0,0,0);
		// Captions go in a centred box 90% of screen width, 80% of the way down: text1 from 9 to
		// 11.5 s and text2 from 11.5 to 14 s.
		if (timp >= 9 && timp < 11.5f){
		GUI.Box (new Rect (Screen.width * 0.5f - (Screen.width * 0.45f), Screen.height * 0.8f, Screen.width * 0.9f, Screen.height * 0.15f), text1);
		}else if(timp >= 11.5f && timp < 14){
		GUI.Box (new Rect (Screen.width * 0.5f - (Screen.width * 0.45f), Screen.height * 0.8f, Screen.width * 0.9f, Screen.height * 0.15f), text2);
		}
		
	}
	
	public void Main()
	{
	timp = 0;
	man= GameObject.Find("man");
	PlayerPrefs.SetInt("movie",1);
	PlayerPrefs.Save();
	print(this.name);
	}
}
