/*
 * On a left-button press, raycasts from the mouse and, unless paused, stores in a static whether
 * twoWay was tapped, then loads selectBg.
 */
using UnityEngine;

public class SelectWay : MonoBehaviour {

	public static bool twoWayBool;
	
	void Update () {
		
		Ray ray=Camera.main.ScreenPointToRay (Input.mousePosition);
		if(Input.GetMouseButtonDown(0)){
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit) && !carControlerSec.pauseOn){
				string way=hit.collider.gameObject.name;
				if(way=="oneWay" || way=="twoWay"){
					twoWayBool=way=="twoWay";
					Application.LoadLevel ("selectBg");
				}
			}
		}
	}
}
