/*
 * Moves a spawned combo label upward each physics step and destroys it once its y passes 0.3.
 */
using UnityEngine;

public class comboText : MonoBehaviour {

	void FixedUpdate () {
		transform.Translate(Vector2.up*Time.deltaTime/4,Space.Self);
	
		if(transform.position.y > 0.3){
			Destroy(gameObject);
		}
	
		
	}
}
