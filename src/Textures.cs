/*
 * Draws the main menu through OnGUI and places a GUITexture for one of four dashboard layouts. On
 * the "menu" scene it shows the title and a career button. That button sets loading and loads
 * "garage" if the "movie" preference key exists, or "movie" if it does not. A second button opens
 * a store search, and a reset button that deletes saved progress keys appears only while any of
 * them exists. Update clears loading whenever another scene is active, so the loading image stays
 * on screen only while the menu is still current. Main uses the first set flag among isRpm,
 * isLRpm, isRRpm and isDShift to size and place the attached GUITexture from the screen size.
 */
using UnityEngine;
[System.Serializable]
public class Textures: MonoBehaviour{
    public bool isRpm;
    public bool isLRpm;
    public bool isRRpm;
    public bool isDShift;
    public bool isTitle;
    public Texture2D career;
    public Texture2D title;
    public Texture2D reset;
    public bool loading;
    public Texture2D load;
    public Texture2D more;
    public void Update(){
        if (Application.loadedLevelName != "menu") loading = false;
    }
    public void OnGUI(){
        // A fully transparent background makes boxes and buttons show only their textures, with no
        // default skin frame.
        GUI.backgroundColor = new Color (0, 0, 0, 0);
        if (loading) GUI.Box (new Rect (Screen.width * 0.275f, Screen.height * 0.45f, Screen.width * 0.45f, Screen.height * 0.25f), load);
        if (Application.loadedLevelName == "menu") {
            GUI.Box (new Rect (Screen.width * 0.15f, Screen.height * 0.05f, Screen.width * 0.7f, Screen.height * 0.3f), title);
            if (GUI.Button (new Rect (Screen.width * 0.33f, Screen.height * 0.7f, Screen.width * 0.3f, Screen.height * 0.2f), career)) {
                loading = true;
                Application.LoadLevel (PlayerPrefs.HasKey ("movie") ? "garage" : "movie");
            }
            if (GUI.Button (new Rect (Screen.width * 0.66f, Screen.height * 0.7f, Screen.width * 0.3f, Screen.height * 0.2f), more))
                Application.OpenURL ("market://search?q=pub:Example+Games");
            if (PlayerPrefs.HasKey ("car") || PlayerPrefs.HasKey ("cash") || PlayerPrefs.HasKey ("movie") || PlayerPrefs.HasKey ("xp"))
                if (GUI.Button (new Rect (Screen.width * 0, Screen.height * 0.7f, Screen.width * 0.3f, Screen.height * 0.2f), reset)) {
                    PlayerPrefs.DeleteKey ("car");
                    PlayerPrefs.DeleteKey ("cash");
                    PlayerPrefs.DeleteKey ("movie");
                    PlayerPrefs.DeleteKey ("xp");
					PlayerPrefs.DeleteKey ("score");
                    // Saving right away writes the deletions to storage, so a restart does not
                    // bring the old progress back.
                    PlayerPrefs.Save ();
                }
        }
    }
    public void Main(){
        if (isRpm) {
            // The pixelInset is copied out, edited and assigned back, because Rect is a struct and
            // editing the property in place would have no effect.
            Rect inset = GetComponent<GUITexture>().pixelInset;
            inset.width = Screen.width * 0.3f;
			inset.height = Screen.width * 0.3f;
			// This centres the dial horizontally: on a 1000 px wide screen the width is 300, so x
			// = 500 - 150 = 350. The height is also taken from the screen width, which keeps the
			// dial square.
			inset.x = Screen.width /2 - inset.width /2;
			inset.y = Screen.height * -0.05f;
            GetComponent<GUITexture>().pixelInset = inset;
        } else if (isLRpm) {
            Rect inset = GetComponent<GUITexture>().pixelInset;
			inset.width = Screen.width * 0.3f;
			inset.height = Screen.width * 0.3f;
			// The left and right dials sit side by side: this one ends at the screen centre (x =
			// centre - width), and the isRRpm one starts there. Both are pushed further down by a
			// fifth of their own height.
			inset.x = Screen.width /2 - inset.width;
			inset.y = Screen.height * -0.1f - inset.height * 0.2f;
            GetComponent<GUITexture>().pixelInset = inset;
        } else if (isRRpm) {
            Rect inset = GetComponent<GUITexture>().pixelInset;
            inset.width = Screen.width * 0.3f;
            inset.height = Screen.width * 0.3f;
            inset.x = Screen.width /2;
            inset.y = Screen.height *-0.1f - inset.height * 0.2f;
            GetComponent<GUITexture>().pixelInset = inset;
        } else if (isDShift) {
            Rect inset = GetComponent<GUITexture>().pixelInset;
			inset.width = Screen.width * 0.2f;
			inset.height = Screen.width * 0.3f;
			inset.x = Screen.width * 0.05f;
			inset.y = Screen.height *-0.15f;
            GetComponent<GUITexture>().pixelInset = inset;
        }
    }
}
