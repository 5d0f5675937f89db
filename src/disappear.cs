/*
 * Every frame, moves two objects found by name far to the right while time is paused and back to
 * the x positions recorded in Start otherwise; Start must run first so those positions exist.
 */
using UnityEngine;

public class disappear : MonoBehaviour
{

	public GameObject turometru;
	public GameObject change;
	public float pozT;
	public float pozC;

	public void Start() {
		turometru = GameObject.Find("turometru");
		change = GameObject.Find("change");
		pozT = turometru.transform.position.x;
		pozC = change.transform.position.x;
	}

	public void Update () {
		if (Time.timeScale == 0)
		{
			Vector3 poza = turometru.transform.position;
			// Example: on a 1080-pixel-wide screen this adds 10800 to the saved x, leaving y and z
			// unchanged.
			poza.x = pozT + (Screen.width * 10);
			turometru.transform.position = poza;

			poza = change.transform.position;
			poza.x = pozC + (Screen.width * 10);
			change.transform.position = poza;
		}
		else
		{
			Vector3 poza = turometru.transform.position;
			poza.x = pozT;
			turometru.transform.position = poza;

			poza = change.transform.position;
			poza.x = pozC;
			change.transform.position = poza;
		}
	}

}
