using UnityEngine;

/// <summary>
/// Drives the enemy bike down the road, accelerating by carGo's law and shifting up, to the 6th,
/// once its revs pass the SHIFT NOW mark.
/// </summary>
[System.Serializable]
public class EnemyBehaviour : MonoBehaviour {
 public GameObject enemycar;
 [System.NonSerialized]
 public static int gear = 1;
 [System.NonSerialized]
 public static float sped = 1.5f;

 public void Update () {
 if(sped > gear * 8)sped = gear * 8;
 else if (sped != gear * 8)sped += (0.3f / gear) * (0.3f + gear/10);
 if(gear < 6 && -135 + ((sped + 0.1f) / (gear + 0.1f)) * 30 > 70)gear += 1;

 var poz = enemycar.transform.position;
 poz.z += sped * Time.deltaTime * Time.timeScale;
 enemycar.transform.position = poz;
 }
}
