/*
 * Drives an oncoming traffic car backward at a random speed and changes its lane at random like
 * the same-direction car, but the police car never forces it aside. Both turn directions are
 * limited by x = 6, and the tilt signs are mirrored. Hitting the player frees its rotation
 * constraints and zeroes its velocity every step. It is destroyed outside a wider z range.
 */
using UnityEngine;

public class vehicleScriptOpp : MonoBehaviour {

	 float moderateSpeed=10;
	 bool turnLeftBool=false; 
	 bool turnRightBool=false; 
	 bool blockBool=false;
	 float turnRoll=10;
	float tiltAroundY;
	 float revers=5; 
	float turnSpeed=4;
	float timeLimitLeft=2.5f;
	float timeLimitRight=2.5f;
	float startTurn=4;
	bool endBool;
	float spinTimer=2;
	
	public GameObject yellowLightLeft;
	public GameObject yellowLightRight;
	public Material yellowOff;
	public Material yellowOn;
	
	
	void Start () {
	
		// The int overload gives a whole speed from 30 to 69.
		moderateSpeed=Random.Range(30,70);
		rigidbody.velocity=Vector3.back*moderateSpeed; 
		


	
	
	}
	
	

void OnCollisionEnter(Collision col) { 
		
		
		
			// Same speed handoff as the forward car, but along Vector3.back and with no police
			// check.
			if(col.gameObject.name!="Road" && col.contacts[0].otherCollider.name=="col") {
				
		       revers=Random.Range(2,6);
				moderateSpeed=moderateSpeed-revers;
				rigidbody.velocity=Vector3.back*moderateSpeed;
				moderateSpeed=moderateSpeed+revers;
				col.rigidbody.velocity=Vector3.back*moderateSpeed;
			}	

		
			if(col.gameObject.tag=="vehicle") blockBool=true; else blockBool=false;
		
			if(col.gameObject.tag=="Player" && !endBool) {
				endBool=true; 
				// Removing all constraints lets physics freely rotate and move the car after the
				// hit.
				rigidbody.constraints =RigidbodyConstraints.None;		
			}
		
		}
			
void gameOverApp() {

			// Only counts spinTimer down, so the car is not turned here.
			if(spinTimer>1) {
				spinTimer-=Time.deltaTime;
			
			}
		}

	void FixedUpdate () {
	
	if(startTurn>1)startTurn-=Time.deltaTime;
	
	else {
	 turnRoll=Random.Range(0,1000);
	 	if(turnLeftBool==false && turnRightBool==false) {
			if(turnRoll==137) {turnLeftBool=true; } 
			else if(turnRoll==453) {turnRightBool=true; }
			timeLimitLeft=2.5f;
			timeLimitRight=2.5f;
		}
	
	}
		if(turnLeftBool) {
			if(timeLimitLeft>1) {
				// A left turn only proceeds while x is above 6, so a car at x 6 or below ends it
				// at once.
				if(transform.position.x>6 && !blockBool) {
					 timeLimitLeft-=Time.deltaTime;
					 tiltAroundY=10; 
					transform.Translate(Vector3.left* 3*  Time.deltaTime);
					yellowLightLeft.renderer.material=yellowOn;
				}	
				else {
					tiltAroundY=0;
					turnLeftBool=false; 
					yellowLightLeft.renderer.material=yellowOff;
				}
			}
			else {
				tiltAroundY=0;
				turnLeftBool=false;
				yellowLightLeft.renderer.material=yellowOff;
				}
		}
		
		
		if(turnRightBool) {
			if(timeLimitRight>1) {
				// A right turn only proceeds while x is below 6.
				if(transform.position.x<6 && !blockBool) {
					timeLimitRight-=Time.deltaTime;
					tiltAroundY=-10;
			transform.Translate(Vector3.right * 3 * Time.deltaTime);
				    yellowLightRight.renderer.material=yellowOn;	
				}
				else {
					tiltAroundY=0; 
					turnRightBool=false;	
					yellowLightRight.renderer.material=yellowOff;
				}
			}
			else {
				tiltAroundY=0; 
				turnRightBool=false; 
				yellowLightRight.renderer.material=yellowOff;
				}
		}
		
		// Destroys the car once it leaves the z range from -90 to 140.
		if(transform.position.z<-90 || transform.position.z>140) Destroy(gameObject);
		if(endBool) {
		gameOverApp();
		// Linear velocity is zeroed every step after the hit, while rotation is left to physics.
		rigidbody.velocity=Vector3.zero;		
		}
		else {
		Quaternion target=Quaternion.Euler(0,tiltAroundY,0);
		transform.rotation = Quaternion.Slerp(transform.rotation,target,Time.deltaTime*turnSpeed);
		}
	}
}
