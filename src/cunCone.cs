/*
 * When the player hits a cone, its rigidbody constraints are removed so it can tumble.
 */
using UnityEngine;

public class cunCone : MonoBehaviour {

	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag=="Player"){
			rigidbody.constraints=RigidbodyConstraints.None;
		}
	}
}
