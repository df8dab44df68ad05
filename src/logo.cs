/*
 * Splash screen: loadNum rises every second frame and is shown as a percentage, so the menu loads
 * after about 200 frames. The screen is kept from sleeping, a click on resultBG opens a store
 * search, and Escape quits.
 */
using UnityEngine;

public class logo : MonoBehaviour {

	int loadNum;
	int fpsNum;
	public GameObject bg;
	public GUIText scoreText;
	
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout=-1;
	}
	
	// Update is called once per frame
	void Update () {
		fpsNum++;
		if(fpsNum>1){
			loadNum++;	
			fpsNum=0;
		}
		if(loadNum>99){
			Application.LoadLevel("menu");
		}
		
		scoreText.text=loadNum.ToString()+"%";
		
		Ray ray=Camera.main.ScreenPointToRay (Input.mousePosition);
		if(Input.GetMouseButtonDown(0)){
			RaycastHit hit;
		    if (Physics.Raycast(ray, out hit)){
				if(hit.collider.gameObject.name=="resultBG" && !carControlerSec.pauseOn){
					Application.OpenURL ("market://search?q=pub:ExampleStudio");
				}
			}
		}
		
		if(Input.GetKey (KeyCode.Escape)){
			Application.Quit();
	}
	}
}
