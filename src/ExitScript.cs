using UnityEngine;

/// <summary>
/// The exit canvas: its newGameExit button opens the advertised game's market link, set by sageata.
/// </summary>
[System.Serializable]
public class ExitScript : MonoBehaviour {
 public string link;

 public void OnNewGame () {
 Application.OpenURL(link);
 }
}
