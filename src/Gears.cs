using UnityEngine;

/// <summary>
/// The gear lever: each tap shifts up one gear, up to the 6th.
/// </summary>
[System.Serializable]
public class Gears : MonoBehaviour {
 public int gear = 1;

 public void OnMouseDown () {
 if(gear < 6)gear += 1;
 }
}
