/*
 * Pushes the cop car along +z at 30 units per second every physics step; once outside z -21..126,
 * it is destroyed and the shared cop lane is cleared for the next chase.
 */
using UnityEngine;

public class copchase : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	
		rigidbody.velocity=Vector3.forward * 30f;
	}
	
	void OnCollisionEnter(Collision col){
	
		if(col.gameObject.name != "Road"){
			if(col.contacts[0].otherCollider.name=="col"){
			
			}
			
		}
	}
	
	void FixedUpdate () {
		if(transform.position.z<-21 || transform.position.z>126){
			carControlerSec.copPosX=0;
			carControlerSec.copApp=false;
			Destroy(gameObject);
		}
		
		rigidbody.velocity=Vector3.forward * 30f;
	}
}
