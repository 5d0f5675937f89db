using UnityEngine;

/// <summary>
/// The showroom: each bike's button takes that bike for the races, and the map button leads to the
/// race choice, which nothing else loads before a first race.
/// </summary>
public class garage : MonoBehaviour
{
	public void OnBike(string bike)
	{
		PlayerPrefs.SetString("car", bike);
		PlayerPrefs.Save();
	}

	public void OnMap()
	{
		Application.LoadLevel("map");
	}
}
