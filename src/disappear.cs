using UnityEngine;

/// <summary>
/// While time is stopped, this moves both objects far to the right; otherwise it puts them back at
/// their starting x.
/// </summary>
public class disappear : MonoBehaviour
{

	public GameObject turometru;
	public GameObject change;
	public float pozT;
	public float pozC;

	/// <summary>
	/// Starting x values are captured once, so any other change to their x is overwritten every
	/// frame.
	/// </summary>
	public void Start() {
		turometru = GameObject.Find("turometru");
		change = GameObject.Find("change");
		pozT = turometru.transform.position.x;
		pozC = change.transform.position.x;
	}

	public void Update () {
		if (Time.timeScale == 0)
		{
			// With Screen.width 800 and a start x of 100, x becomes 8100.
			float nova = pozT + (Screen.width * 10);
			Vector3 poza = turometru.transform.position;
			poza.x = nova;
			turometru.transform.position = poza;

			nova = pozC + (Screen.width * 10);
			poza = change.transform.position;
			poza.x = nova;
			change.transform.position = poza;
		}
		else
		{
			float nova = pozT;
			Vector3 poza = turometru.transform.position;
			poza.x = nova;
			turometru.transform.position = poza;

			nova = pozC;
			poza = change.transform.position;
			poza.x = nova;
			change.transform.position = poza;
		}
	}

}
