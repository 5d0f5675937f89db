/*
 * Moves the player's car along z each frame. It reads the gear from the Gears component and raises
 * a shared speed up to a cap for that gear, then moves the car and spins the wheels. After a gear
 * change it tilts the body, and it derives a rev value that drives the rev lights, the engine
 * pitch and the shift prompt. The camera is placed from the car's distance along the track. Main
 * must assign masina, cam and the wheels, and Start must fill lights, before Update runs.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class carGo : MonoBehaviour {
 
 public string mas;
 public GameObject masina;
 public GameObject cam; // camera
 public GameObject roataFata;
 public GameObject roataSpate;
 public GameObject roataFata2;
 public GameObject roataSpate2;
 [System.NonSerialized]
 public static float sped = 0;
 [System.NonSerialized]
 public static int gear = 1;
 public Texture2D icon;
 private float rotAngle;
 private Vector2 pivotPoint;
 
 public bool rot = true;
 public GameObject dusman;
 public float dif;
 public float camPos = 20;
 public float camPosX = 40;
 public float timp;
 
 public float angle;
 public bool invarte; 
 public bool stabileste = true;
 public bool nospin = false; 
 public bool gearcheck = true; 
 public float timpInvarte = 0;
 public float turatia;
 public GameObject[] lights;
 public float aprinse;
 public int gear2 = 1;
 public GameObject[] harti;
 public float offset;
 

 
 public void  Start (){
 
 lights=new GameObject[28];
 
 // Fills indices 0 to 27 with light1 through light28; a missing name makes the GetComponent call
 // throw.
 for(var i=1; i<29; i++){
 lights[i-1] = GameObject.Find("light" + i);
lights[i-1].GetComponent<Image>().color = Color.black;
var color = lights[i-1].GetComponent<Image>().color;
color.a = 91;
lights[i-1].GetComponent<Image>().color = color;
 }
 dusman =  GameObject.FindGameObjectWithTag("bruno");

 }
 
 public void Update () {
 gear = GameObject.Find("Gars").GetComponent<Gears>().gear;
 ShiftGearHint();
 moveMaps();
 
 // Both values scale with distance past z = -118: there offset is -6 and camPos is 20, and at z =
 // 362 both reach 0.
 offset = ((masina.transform.position.z + 118) * 0.0125f) - 6 ;
 camPos =- ((masina.transform.position.z + 118) * (25f/600f) - 20);
 
 // In gears 1 to 3 the nose rises 0.5 degrees per frame, up to 296, while turatia is between -73
 // and 19. Above 19 the tilt ends and the nose drops 0.75 degrees per frame toward 270.
 if(gear ==1 || gear ==2 || gear ==3){
 if(invarte == true){
 if(turatia > -73 && turatia < 19){
  if(masina.transform.localEulerAngles.x < 296)masina.transform.Rotate(Vector3.right * 0.5f);
 }else if(turatia > 19){
 invarte = false;}
 }
 else
 {if(masina.transform.localEulerAngles.x > 270)masina.transform.Rotate(-Vector3.right * 0.75f );}
}
 
   // Lifts the car with its tilt: at 296 degrees y is 26 * 0.026112, about 0.68, and at 270 it is
   // 0.
   var rotxstab = 0.026112f * (masina.transform.localEulerAngles.x - 270);
   var poz = masina.transform.localPosition;
   poz.y = rotxstab;
   masina.transform.localPosition = poz;
 
 
 if(gear2 != gear){
 invarte=true;
 gear2 = gear;
 timpInvarte = 0;
 
 }
 cam.transform.LookAt(new Vector3(masina.transform.position.x + offset, masina.transform.position.y+2, masina.transform.position.z -2.5f));
 var camPoz = cam.transform.position;
 camPoz.y = 5;
 cam.transform.position = camPoz;
dif = dusman.transform.position.z - masina.transform.position.z;
 if(dif < -5) dif = -5; else if (dif > 10)dif = 10;
 camPoz = cam.transform.position;
 camPoz.z =  masina.transform.position.z + camPos ;
 cam.transform.position = camPoz;
 camPoz = cam.transform.position;
 camPoz.x =  masina.transform.position.x + camPosX - Mathf.Abs(camPos);
 cam.transform.position = camPoz;

  // sped 8 in gear 1 gives (8.1 / 1.1) / 13 * 3, about 1.70, which is the upper clamp.
  masina.GetComponent<AudioSource>().pitch = Mathf.Clamp(((sped + 0.1f) / (gear + 0.1f)) / 13 * 3 * Time.timeScale, 0.2f,1.7f);
 // The cap is gear * 8. Since gear is an int, gear/10 is 0 below gear 10, so each frame adds 0.09
 // / gear, for example 0.03 in gear 3. A step can pass the cap and is cut back on the next frame.
 if(sped > gear * 8)sped = gear * 8;
 else if (sped != gear * 8)sped += (0.3f / gear) * (0.3f + gear/10);

 var distance = sped * (Time.deltaTime * Time.timeScale);

 var masinaPoz = masina.gameObject.transform.position;
 masinaPoz.z += distance;
 masina.gameObject.transform.position = masinaPoz;
 
  if(masina.transform.localEulerAngles.x > 271)roataFata.gameObject.transform.Rotate(0,-distance*20,0);
  else if(masina.transform.localEulerAngles.x <= 271)roataFata.gameObject.transform.Rotate(0,-distance*160,0);
 roataSpate.gameObject.transform.Rotate(0,-distance*160,0);

 
 // In gear 1 this runs from about -132 at rest to about 86 at the cap of 8, since (8.1 / 1.1) * 30
 // - 135 is about 86.
 turatia  = -135 + ((sped + 0.1f) / (gear + 0.1f))* 30;
 aprinse = 0.13f * turatia + 16.77f; 
 
 
 // Lights with an index up to aprinse go transparent and the rest show at alpha 0.9. At turatia
 // 86, aprinse is about 27.9, so all 28 clear; below about -129 none do.
 for(var l =0; l< 28; l++){
	 if(l <= aprinse){
	 
	 if(lights[l].GetComponent<Image>().color != new Color(0,0,0,0)){
	var color = lights[l].GetComponent<Image>().color;
color.a = 0;
lights[l].GetComponent<Image>().color = color;
}
 }else{
	 
	 var color = lights[l].GetComponent<Image>().color;
color.a = 0.9f;
lights[l].GetComponent<Image>().color = color;
	 
	 }
	 
 }
 
}



public void ShiftGearHint() 
{
	print(gear);

      // Prompts only below gear 6: over 70 it shows SHIFT NOW, between 3 and 70 GET READY, and
      // anything else, including exactly 70, blanks the text.
      if(gear < 6)
      {
            if(turatia > 70)
            {
                  GameObject.Find("change").GetComponent<Text>().color = Color.green;
                  GameObject.Find("change").GetComponent<Text>().text = "SHIFT NOW";
            }
            else if(turatia < 70 && turatia > 3)
            {
                  GameObject.Find("change").GetComponent<Text>().color = Color.blue;
                  GameObject.Find("change").GetComponent<Text>().text = "GET READY";
            }
            else
                  GameObject.Find("change").GetComponent<Text>().text = "";
      }
      else
      {
            GameObject.Find("change").GetComponent<Text>().text = "";
      }
      
}

public void moveMaps() 
{
      // Needs at least three entries in harti. Once the car is more than 470 past a piece, that
      // piece jumps forward by 726 (468 + 258).
      for(var i = 0; i < 3; i++)
      {
            if(masina.transform.position.z > harti[i].transform.position.z + 470)
            {
                  var hartaPoz = harti[i].transform.position;
                  hartaPoz.z = harti[i].transform.position.z + 468 + 258;
                  harti[i].transform.position = hartaPoz;
            }
      }
}

public void Main()
{
 mas = PlayerPrefs.GetString("car");
 masina = GameObject.Find(mas);
 cam = GameObject.Find("Main Camera");
 cam.transform.parent = masina.transform;
 var poz = masina.gameObject.transform.position;
 poz.z = 43.5f;
 masina.gameObject.transform.position = poz;
 masina.GetComponent<AudioSource>().Play();
 poz = masina.gameObject.transform.position;
 poz.y = 0;
 masina.gameObject.transform.position = poz;
 poz = masina.gameObject.transform.position;
 // Replaces the earlier z of 43.5, so the car starts at z = -119, just before the -118 point used
 // for camera scaling.
 poz.z = -119;
 masina.gameObject.transform.position = poz;
 print(masina.name);
 roataFata = GameObject.Find("wheelf" + PlayerPrefs.GetString("car"));
 roataSpate = GameObject.Find("wheelb" + PlayerPrefs.GetString("car"));
}

}
