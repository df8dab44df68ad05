/*
 * Clicking this object's collider loads the menu scene, unless play is paused.
 */
using UnityEngine;

public class goMenu : MonoBehaviour {

	void OnMouseDown(){
		if(!carControlerSec.pauseOn){
			Application.LoadLevel("menu");
		}
	}
}
