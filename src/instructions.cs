/*
 * Centres a 300 by 150 instruction panel and removes it on click; the static instrucBool then
 * makes later scene loads destroy it at once.
 */
using UnityEngine;

public class instructions : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(carControlerSec.instrucBool){
			Destroy (gameObject);
		}
		int screenX=Screen.width/2-(300/2);
		int screenY=Screen.height/2-(150/2);
		guiTexture.pixelInset=new Rect(screenX,screenY,300,150);
	}
	
	void OnMouseDown(){
		
		Destroy (gameObject);
		carControlerSec.instrucBool=true;
	}
}
