/*
 * Drives a terms screen: Start fills the link text, picks a background sprite and button anchors
 * by screen orientation, then jumps to "menu" if agreement was stored earlier; the three button
 * handlers open the policy page, store agreement, or quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class controlTerms : MonoBehaviour
{
	public Sprite landscape;
	public Sprite portrait;
	/// <summary>
	/// Host only; the scheme and page path are added where each link is built, in Start and OnLink.
	/// </summary>
	public string site = "www.app-site.example";

	public void Start()
	{
		Text controlLink = GameObject.Find("link").GetComponent<Text>();
		controlLink.text = "http://" + site + "/privacy-policy.php";

		// Only a strictly wider screen gets the landscape layout; a square screen takes the
		// portrait branch.
		if (Screen.width > Screen.height)
		{
			Image back = GameObject.Find("Canvas").GetComponent<Image>();
			back.sprite = landscape;
			RectTransform buttonNo = GameObject.Find("noThanksButton").GetComponent<RectTransform>();
			// Anchors are fractions of the parent's size, so the buttons keep their place as the
			// screen size changes.
			buttonNo.anchorMin = new Vector2(0.1496166f, 0.09915067f);
			buttonNo.anchorMax = new Vector2(0.3501465f, 0.238283f);
			RectTransform buttonYe = GameObject.Find("iAgreeButton").GetComponent<RectTransform>();
			buttonYe.anchorMin = new Vector2(0.6511153f, 0.09942427f);
			buttonYe.anchorMax = new Vector2(0.8483887f, 0.2300085f);
			RectTransform buttonLink = GameObject.Find("link").GetComponent<RectTransform>();
			buttonLink.anchorMin = new Vector2(0.1408885f, 0.3902611f);
			buttonLink.anchorMax = new Vector2(0.8558591f, 0.5f);
		}
		else
		{
			Image back = GameObject.Find("Canvas").GetComponent<Image>();
			back.sprite = portrait;
			RectTransform buttonNo = GameObject.Find("noThanksButton").GetComponent<RectTransform>();
			buttonNo.anchorMin = new Vector2(0.06629657f, 0.1104943f);
			buttonNo.anchorMax = new Vector2(0.4636002f, 0.2390695f);
			RectTransform buttonYe = GameObject.Find("iAgreeButton").GetComponent<RectTransform>();
			buttonYe.anchorMin = new Vector2(0.5363997f, 0.1084853f);
			buttonYe.anchorMax = new Vector2(0.9367169f, 0.2390695f);
			RectTransform buttonLink = GameObject.Find("link").GetComponent<RectTransform>();
			buttonLink.anchorMin = new Vector2(0.1030736f, 0.3917378f);
			buttonLink.anchorMax = new Vector2(0.903128f, 0.4424038f);
		}

		// Checked after the layout is set; the 1 written by OnAgree makes later launches skip this
		// screen.
		if (PlayerPrefs.GetInt("terms", 0) == 1) Application.LoadLevel("menu");
	}

	public void OnLink()
	{
		Application.OpenURL("http://" + site + "/privacy-policy.php");
	}

	public void OnAgree()
	{
		PlayerPrefs.SetInt("terms", 1);
		// Writes the flag to storage immediately instead of waiting for the app to exit normally.
		PlayerPrefs.Save();
		Application.LoadLevel("menu");
	}

	public void OnDisagree()
	{
		Application.Quit();
	}

}
