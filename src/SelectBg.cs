/*
 * On a left-button press, raycasts from the mouse and, unless paused, loads the tapped background
 * level, keeping its name in the static bgLevel.
 */
using UnityEngine;

public class SelectBg : MonoBehaviour {

	//level that the menu's play starts
	public static string bgLevel="level1";
	
	void Update () {
		
		Ray ray=Camera.main.ScreenPointToRay (Input.mousePosition);
		if(Input.GetMouseButtonDown(0)){
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit) && !carControlerSec.pauseOn){
				string level=hit.collider.gameObject.name;
				if(level=="level1" || level=="level2"){
					bgLevel=level;
					Application.LoadLevel (bgLevel);
				}
			}
		}
	}
}
