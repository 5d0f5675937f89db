/*
 * Acts as a persistent HUD and progress keeper that survives scene loads, follows the main camera
 * and keeps cash, xp, car and score in step with PlayerPrefs. Update reads those values in
 * "garage", seeding defaults when they are missing. It also stretches the "carbon" texture in
 * "map", copies the race outcome and opponent in "starter", and runs two timers. OnGUI draws a
 * status bar, a map with three location buttons that set arata, race buttons that start a loading
 * countdown, and a result screen in "afterraace" that pays a reward once per visit, guarded by
 * plus. While loading is shown, gonext grows in OnGUI until Update loads "starter" at 9.5.
 */
using UnityEngine;
[System.Serializable]
public class activity: MonoBehaviour{
	public Font font1;
    public Texture2D dk;
    public Texture2D choose;
    public Texture2D ks;
    public Texture2D dm;
    public GameObject carbon;
    public string textdk;
    public string textks;
    public string textdm;
    public string arata;
    public Texture2D race;
    public Texture2D nocar;
    public bool nocardis;
    public float time;
	public Texture2D showroom;
	public string stat;
    public GameObject enemy;
    public Texture2D done;
	public bool plus;
    public int cashac;
    public int xpac;
    public string carac;
    public int score;
    public bool loading;
    public Texture2D load;
    public Texture2D lost;
    public Texture2D win;
    public Texture2D loceas;
    public Texture2D locmed;
    public Texture2D lochar;
    public Texture2D bifat;
    public AudioClip enginesound;
	public float gonext;
	public Texture2D textbk;
    /// <summary>
    /// Starting with plus true lets the first result screen pay out even before "map" has been
    /// drawn.
    /// </summary>
    public activity(){
		plus = true;
	}
	public void Awake(){
		// Keeping this object across LoadLevel lets arata, stat and the progress fields chosen in
		// one scene reach the scenes loaded after it.
		DontDestroyOnLoad (gameObject);
	}
    public void Update(){
        // Moving to the camera's position each frame keeps this object, and the AudioSource that
        // plays the engine sound, where the camera is in every scene.
        if (Camera.main != null)  gameObject.transform.position = Camera.main.transform.position;
		// gonext only grows while loading is drawn in OnGUI. Once it reaches 9.5 the race scene
		// loads and the counter starts again from zero.
		if (gonext >= 9.5f) {
			Application.LoadLevel ("starter");
			gonext = 0;
		}
        // Clearing loading outside "map" stops both the loading box and the gonext count after the
        // race scene takes over.
        if (Application.loadedLevelName != "map")
            loading = false;
        if (Application.loadedLevelName == "garage") {
            // On the first garage visit, defaults are stored and saved at once: cash 10000, xp 0,
            // car "N/A" and score 10000. On later frames the stored values are read back, so
            // changes written to PlayerPrefs elsewhere appear here.
            if (!PlayerPrefs.HasKey ("cash")) {
                print ("iara nu are cash");
                cashac = 10000;
                PlayerPrefs.SetInt ("cash", cashac);
                PlayerPrefs.Save ();
            } else if (PlayerPrefs.HasKey ("cash"))
                cashac = PlayerPrefs.GetInt ("cash");
            if (!PlayerPrefs.HasKey ("xp")) {
                print ("iara nu are xp");
                xpac = 0;
                PlayerPrefs.SetInt ("xp", xpac);
                PlayerPrefs.Save ();
            } else if (PlayerPrefs.HasKey ("xp"))
                xpac = PlayerPrefs.GetInt ("xp");
            if (!PlayerPrefs.HasKey ("car")) {
                print ("iara nu are masina");
                // "N/A" is the marker the race buttons test: while car equals it, pressing race
                // shows the nocar message instead of starting to load.
                carac = "N/A";
                PlayerPrefs.SetString ("car", carac);
                PlayerPrefs.Save ();
            } else if (PlayerPrefs.HasKey ("car"))
                carac = PlayerPrefs.GetString ("car");
			if (!PlayerPrefs.HasKey ("score")) {
				print ("iara nu are score");
				score = 10000;
				PlayerPrefs.SetInt ("score", score);
				PlayerPrefs.Save ();
			}else if (PlayerPrefs.HasKey ("score"))
				score = PlayerPrefs.GetInt ("score");
        }
        if (Application.loadedLevelName == "map") {
			// "carbon" is looked up every frame in "map" and stretched 10 px wider than the
			// screen, offset by -5 so both edges overhang. On a 1920x1080 screen this gives width
			// 1930, height about 635 and y about -343.
			carbon = GameObject.Find("carbon");
			Rect inset = carbon.GetComponent<GUITexture>().pixelInset;
			inset.width = Screen.width + 10;
			inset.x = -5;
			inset.height = Screen.height / 1.7f;
			inset.y = -Screen.height / 3.15f;
			carbon.GetComponent<GUITexture>().pixelInset = inset;
        }
        // nocardis is set by a race button. time then accumulates, and once it passes 2 seconds
        // the message is hidden and the timer resets.
        if (nocardis)
            time += Time.deltaTime;
        if (time > 2) {
            nocardis = false;
            time = 0;
        }
		// stat and opponent are copied from objects in the "starter" scene on every frame there
		// and cleared in "garage". Because this object persists, the last stat copied is still
		// present in "afterraace", where it picks the reward.
		if (Application.loadedLevelName == "starter")
			stat = GameObject.Find("finish").GetComponent<finish>().stat;
		else if (Application.loadedLevelName == "garage")
			stat = null;
        if (Application.loadedLevelName == "starter")
            enemy = GameObject.Find ("starter").GetComponent<EnemyBehaviour> ().enemycar;
        else if (Application.loadedLevelName == "garage")
            enemy = null;
    }
    public void OnGUI(){
        // All drawing is skipped while Time.timeScale is zero.
        if (Time.timeScale != 0) {
            GUI.backgroundColor = new Color (0, 0, 0, 0);
            GUI.skin.box.fontSize = (int)(Screen.width * 0.028f);
            GUI.skin.box.fontStyle = FontStyle.Normal;
            GUI.skin.box.font = font1;
            GUI.skin.box.alignment = TextAnchor.UpperLeft;
            GUI.color = Color.black;
            // The status bar is drawn across the top in every scene except "popup" and "menu",
            // with boxes starting at 3%, 31%, 50% and 75% of the width.
            if (Application.loadedLevelName != "popup" && Application.loadedLevelName != "menu") {
                GUI.Box (new Rect (Screen.width * 0.03f, -Screen.height * 0.01f, Screen.width * 0.33f, Screen.height * 0.1f), "cash: " + cashac);
                GUI.Box (new Rect (Screen.width * 0.31f, -Screen.height * 0.01f, Screen.width * 0.33f, Screen.height * 0.1f), "xp: " + xpac);
                GUI.Box (new Rect (Screen.width * 0.5f, -Screen.height * 0.01f, Screen.width * 0.33f, Screen.height * 0.1f), "bike: " + carac);
				GUI.Box (new Rect (Screen.width * 0.75f, -Screen.height * 0.01f, Screen.width * 0.33f, Screen.height * 0.1f), "score: " + score);
            }
            GUI.skin.box.fontSize = Screen.width / 18;
            if (Application.loadedLevelName == "map") {
                GUI.depth = 0;
                GUI.color = Color.white;
                GUI.Box (new Rect (Screen.width * 0.34f, Screen.height * 0.08f, Screen.width * 0.4f, Screen.height * 0.2f), choose);

                GUI.Box (new Rect (Screen.width * 0.3f, Screen.height * 0.3f, Screen.width * 0.15f, Screen.height * 0.1f), loceas);
                GUI.Box (new Rect (Screen.width * 0.44f, Screen.height * 0.25f, Screen.width * 0.15f, Screen.height * 0.1f), locmed);
                GUI.Box (new Rect (Screen.width * 0.73f, Screen.height * 0.1f, Screen.width * 0.15f, Screen.height * 0.1f), lochar);

                // Because the buttons are chained with else-if, at most one location is taken per
                // event. The chosen value of arata then selects which detail panel below is drawn.
                if (GUI.Button (new Rect (Screen.width * 0.34f, Screen.height * 0.33f, Screen.width * 0.3f, Screen.height * 0.38f), dk)) {
                    arata = "dk";
                } else if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height * 0.28f, Screen.width * 0.3f, Screen.height * 0.38f), ks)) {
                    arata = "ks";
                } else if (GUI.Button (new Rect (Screen.width * 0.64f, Screen.height * 0.25f, Screen.width * 0.3f, Screen.height * 0.38f), dm)) {
                    arata = "dm";
                }
                if (GUI.Button (new Rect (Screen.width * 0.45f, Screen.height * 0.665f, Screen.width * 0.25f, Screen.height * 0.2f), showroom)) {
                    Application.LoadLevel ("garage");
                }

                GUI.skin.box.alignment = TextAnchor.UpperLeft;
                GUI.Box (new Rect (-Screen.width * 0.01f, Screen.height * 0.68f, Screen.width * 0.5f, Screen.height * 0.5f), textbk);
            }
            GUI.skin.box.fontSize = Screen.width / 35;
            GUI.skin.box.alignment = TextAnchor.UpperLeft;

            // Each location branch shows its label text, places the bifat marker next to its
            // button and adds a race button. With a car chosen, racing sets loading and plays the
            // engine sound, which starts the gonext countdown; without one it sets nocardis.
            if (arata == "dk" && Application.loadedLevelName == "map") {
                GUI.Box (new Rect (Screen.width * 0.05f, Screen.height * 0.73f, Screen.width, Screen.height * 0.5f), textdk);
                GUI.Box (new Rect (Screen.width * 0.52f, Screen.height * 0.24f, Screen.width * 0.1f, Screen.height * 0.1f), bifat);
                if (GUI.Button (new Rect (Screen.width * 0.71f, Screen.height * 0.665f, Screen.width * 0.25f, Screen.height * 0.2f), race)) {
                    if(carac!="N/A"){
                        loading = true;
                        GetComponent<AudioSource>().PlayOneShot (enginesound);
                    }else if(carac=="N/A"){
                        nocardis=true;
                    }
                }

            } else if (arata == "ks" && Application.loadedLevelName == "map") {
                GUI.Box (new Rect (Screen.width * 0.03f, Screen.height * 0.73f, Screen.width, Screen.height * 0.5f), textks);
                GUI.Box (new Rect (Screen.width * 0.18f, Screen.height * 0.18f, Screen.width * 0.1f, Screen.height * 0.1f), bifat);
                if (GUI.Button (new Rect (Screen.width * 0.71f, Screen.height * 0.665f, Screen.width * 0.25f, Screen.height * 0.2f), race)) {
                    if(carac!="N/A"){
                        loading = true;
                        GetComponent<AudioSource>().PlayOneShot (enginesound);
                    }else if(carac=="N/A"){
                        nocardis=true;
                    }
                }
            } else if (arata == "dm" && Application.loadedLevelName == "map") {
                GUI.Box (new Rect (Screen.width * 0.03f, Screen.height * 0.73f, Screen.width, Screen.height * 0.5f), textdm);
                GUI.Box (new Rect (Screen.width * 0.82f, Screen.height * 0.18f, Screen.width * 0.1f, Screen.height * 0.1f), bifat);
                if (GUI.Button (new Rect (Screen.width * 0.71f, Screen.height * 0.665f, Screen.width * 0.25f, Screen.height * 0.2f), race)) {
                    if(carac!="N/A"){
                        loading = true;
                        GetComponent<AudioSource>().PlayOneShot (enginesound);
                    }else if(carac=="N/A"){
                        nocardis=true;
                    }
                }
            }
            GUI.skin.box.alignment = TextAnchor.MiddleCenter;
            if (Application.loadedLevelName == "afterraace") {
				if (stat == "winner") {
					// Rewards depend on arata. A win gives ks +5 xp and +1500 cash and score, dk
					// +10 and +2000, dm +15 and +5000. A loss gives +2 and +25, +3 and +50, +4 and
					// +75. For example, a dm win with 10000 cash leaves 15000. Setting plus to
					// false stops further payouts, because OnGUI runs for several events in each
					// frame.
					if(arata == "ks" && plus ==true){
						xpac += 5;
						PlayerPrefs.SetInt ("xp", xpac);
						PlayerPrefs.Save ();
						cashac += 1500;
						PlayerPrefs.SetInt ("cash", cashac);
						PlayerPrefs.Save ();
						score += 1500;
						PlayerPrefs.SetInt ("score", score);
						PlayerPrefs.Save ();
						plus = false;
					}else if(arata == "dk"&& plus ==true){
						xpac += 10;
						PlayerPrefs.SetInt ("xp", xpac);
						PlayerPrefs.Save ();
						cashac += 2000;
						PlayerPrefs.SetInt ("cash", cashac);
						PlayerPrefs.Save ();
						score += 2000;
						PlayerPrefs.SetInt ("score", score);
						PlayerPrefs.Save ();
						plus = false;
					}else if(arata == "dm"&& plus ==true){
						xpac += 15;
						PlayerPrefs.SetInt ("xp", xpac);
						PlayerPrefs.Save ();
						cashac += 5000;
						PlayerPrefs.SetInt ("cash", cashac);
						PlayerPrefs.Save ();
						score += 5000;
						PlayerPrefs.SetInt ("score", score);
						PlayerPrefs.Save ();
						plus = false;
					}
                    GUI.skin.box.fontSize = Screen.width / 19;
                    GUI.color = new Color32 (0, 120, 255, 255);
                    // The scene's "rezultat" object shows the win texture and the text turns blue.
                    // The loser branch uses the lost texture and red text.
                    GameObject.Find ("rezultat").gameObject.GetComponent<Renderer>().material.mainTexture = win;
                } else if (stat == "loser") {
					if(arata == "ks" && plus ==true){
						xpac += 2;
						PlayerPrefs.SetInt ("xp", xpac);
						PlayerPrefs.Save ();
						cashac += 25;
						PlayerPrefs.SetInt ("cash", cashac);
						PlayerPrefs.Save ();
						score += 25;
						PlayerPrefs.SetInt ("score", score);
						PlayerPrefs.Save ();
						plus = false;
					}else if(arata == "dk"&& plus ==true){
						xpac += 3;
						PlayerPrefs.SetInt ("xp", xpac);
						PlayerPrefs.Save ();
						cashac += 50;
						PlayerPrefs.SetInt ("cash", cashac);
						PlayerPrefs.Save ();
						score += 50;
						PlayerPrefs.SetInt ("score", score);
						PlayerPrefs.Save ();
						plus = false;
					}else if(arata == "dm"&& plus ==true){
						xpac += 4;
						PlayerPrefs.SetInt ("xp", xpac);
						PlayerPrefs.Save ();
						cashac += 75;
						PlayerPrefs.SetInt ("cash", cashac);
						PlayerPrefs.Save ();
						score += 75;
						PlayerPrefs.SetInt ("score", score);
						PlayerPrefs.Save ();
						plus = false;
					}
                    GUI.skin.box.fontSize = Screen.width / 19;
                    GUI.color = new Color32 (255, 50, 0, 255);
                    GameObject.Find ("rezultat").gameObject.GetComponent<Renderer>().material.mainTexture = lost;
                }
                GUI.color = Color.white;
                // The button's height comes from the screen width, so its 0.2 by 0.12 width ratio
                // keeps the same shape on any aspect ratio.
                if (GUI.Button (new Rect (Screen.width * 0.7f, Screen.height * 0.6f, Screen.width * 0.2f, (Screen.width* 0.12f)), done))
                    Application.LoadLevel ("map");
            }
            // Drawing the map re-arms plus, so the next result screen can pay once more.
            if (Application.loadedLevelName == "map")
				plus = true;
            // gonext is advanced by Time.deltaTime inside OnGUI, which runs more than once per
            // frame, so the 9.5 limit checked in Update is reached in less than 9.5 real seconds.
            if (loading) {
				GUI.depth = -3;
                GUI.Box (new Rect (Screen.width * 0.275f, Screen.height * 0.45f, Screen.width * 0.45f, Screen.height * 0.25f), load);
				gonext += Time.deltaTime;
            }
            if (nocardis) {
				GUI.depth = 0;
                GUI.Box (new Rect (Screen.width * 0.5f - Screen.width * 0.15f, Screen.height * 0.5f, Screen.width * 0.4f, Screen.height * 0.2f), nocar);
				GUI.depth = 0;
            }
        }
    }
    /// <summary>
    /// Main sets the three location labels and sets arata to "none". That value matches no
    /// location, so no detail panel is drawn and no reward is paid until a location button is
    /// pressed.
    /// </summary>
    public void Main(){

        textdk = " Vegas Ave. Race";
        textks = " Boardwalk Ave. Race";
        textdm = " Kentucky Ave. Race";
        arata = "none";
    }
}
