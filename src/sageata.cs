/*
 * Runs a slide-in panel that shows a downloaded image. Start requests a text reply built from
 * appId and splits it at '|' into an image address, a store address and an access digit. It then
 * downloads the image, puts it on two UI images and passes the store address to ExitScript. The
 * panel slides between off-screen and half the screen width, pausing time while it is shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class sageata : MonoBehaviour {
 private string appId;
 private string link;
 private WWW www;
 private string result;
 private string linkImagine;
 private string linkMarket;
 private int access;
 private GameObject imagine;
 private float w, h;
 private Sprite spriteImage;
 public Sprite e, sageataI;
 private float pozitiaToGo;
 private GameObject sb;
 
 public IEnumerator  Start (){
 appId = "YOUR_MARKET_ID";
 link = "http://ads.example/ads.php?market_id=" + appId;
 print(link);
 pozitiaToGo =Screen.width*1.5f;
 sb = GameObject.Find("SageataBackground");
 var sbPoz = sb.transform.position;
 sbPoz.x = pozitiaToGo;
 sb.transform.position = sbPoz;
 imagine = GameObject.Find("SageataImage");
 WWW www = new WWW(link);
			yield return www;
			result = www.text;
			// A reply without '|' makes IndexOf return -1, so Substring throws and the coroutine
			// stops.
			linkImagine =  result.Substring(0,result.IndexOf("|"));
			result = result.Substring(result.IndexOf("|") + 1);
			linkMarket =  result.Substring(0,result.IndexOf("|"));
			result = result.Substring(result.IndexOf("|") + 1);
			access =  int.Parse(result.Substring(0,1));
			www = new WWW(linkImagine);
			yield return www;
			w = www.texture.width;
			h = www.texture.height;
			spriteImage = Sprite.Create(www.texture, new Rect(0, 0, w, h) , new Vector2(0, 0));
			imagine.GetComponent<Image>().sprite = spriteImage;
			GameObject.Find("newGameExit").GetComponent<Image>().sprite = spriteImage;
			GameObject.Find("ExitCanvas").GetComponent<ExitScript>().link = linkMarket;
 }
 
 public void Main()
 {
 DontDestroyOnLoad(this);
 }
 
 public void Update(){
 var sbPoz = sb.transform.position;
 // Covers 60% of the remaining gap each frame, so the slide settles within a few frames.
 sbPoz.x = Mathf.Lerp(sb.transform.position.x, pozitiaToGo, .6f);
 sb.transform.position = sbPoz;
 }
 
 public void OnSageataLeft()
 {
 pozitiaToGo =Screen.width*0.5f;
 Time.timeScale = 0;
 }
 
 public void OnSageataRight()
 {
 pozitiaToGo =Screen.width*1.5f;
 Time.timeScale = 1;
 }
 
 public void OnImage()
 {
 	Application.OpenURL(linkMarket);
 }
}
