/*
 * Plays music and effects from a clip array and shows the shared sound flag in its button icon.
 * gameplay and menu loop clip 0 or 4. accedent, turn and police play clips 1 to 3 once, and only
 * while sound is on.
 */
using UnityEngine;

public class soundBtn : MonoBehaviour {
	
	public Texture soundOff;
	
	public Texture soundOn;

	/// <summary>
	/// Needs at least five clips, because indices 0 to 4 are used.
	/// </summary>
	public AudioClip[] soundMusic;
	
	void Start () {
	
	}
	
	public void gameplay() {
		audio.clip=soundMusic[0];
		if(carControlerSec.soundTogle) {
		    audio.Stop();
            audio.loop=true;
            audio.Play();
            guiTexture.texture=soundOn;

		}
		else guiTexture.texture=soundOff;
	}
	
	public void menu() {
		audio.clip=soundMusic[4];
		if(carControlerSec.soundTogle) {
		    audio.Stop();
            audio.loop=true;
            audio.Play();
            guiTexture.texture=soundOn;
		}
		else guiTexture.texture=soundOff;
	}
	

	public void accedent() {
		if(carControlerSec.soundTogle) {
			// Stops the looping music so the crash effect plays alone.
			audio.Stop();
			audio.PlayOneShot(soundMusic[1]);
		}
	}
	
	public void turn() {
		if(carControlerSec.soundTogle) {
			audio.PlayOneShot(soundMusic[2]);
		}
	}
	
	public void police() {
		if(carControlerSec.soundTogle) {
			audio.PlayOneShot(soundMusic[3]);
		}
	}
	
	void OnMouseDown () {
		// Sound is paused only if audio is playing and sound is on. In any other case, sound is
		// switched on and played.
		if(audio.isPlaying && carControlerSec.soundTogle) {
			guiTexture.texture=soundOff;
			audio.Pause();
			carControlerSec.soundTogle=false;
		}
		else {
			guiTexture.texture=soundOn;
			audio.Play();
			carControlerSec.soundTogle=true;
		}
	}

}
