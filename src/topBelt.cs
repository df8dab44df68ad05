using UnityEngine;

public class topBelt : MonoBehaviour {
	void Start () {
		int w=0;
		int h=Screen.height-130;
		// Full-width strip, 130 px tall, along the top of the screen.
		guiTexture.pixelInset = new Rect(w,h,Screen.width,130);
	}
}
