/*
 * Toggles pause on click. Time scale and volume switch between 0 and 1, the icon swaps, and the
 * shared pause flag follows.
 */
using UnityEngine;

public class pauseUnpause : MonoBehaviour {
	
	public Texture pause;
	public Texture play;
	
	void OnMouseDown () {
		if(Time.timeScale==0) {
			Time.timeScale=1;
			AudioListener.volume=1;
			guiTexture.texture=pause;
			carControlerSec.pauseOn=false;
		}
		else {
			AudioListener.volume=0;
			Time.timeScale=0;
			guiTexture.texture=play;
			carControlerSec.pauseOn=true;
		}
	}
}
