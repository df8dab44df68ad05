/*
 * Moves a same-direction traffic car forward and sometimes changes its lane, lighting the matching
 * indicator and tilting toward the turn. After a three-second delay, each physics step has a
 * 1-in-1000 chance to start a left turn and the same chance for a right turn. A car level with the
 * police car on x is forced aside. Turns end after about 1.5 seconds, at a lane limit, or when a
 * vehicle blocks the car. Hitting the player stops the car and makes it spin, and leaving the z
 * range destroys it.
 */
using UnityEngine;

public class vehicleScript : MonoBehaviour {

	public float dis;
	
	 float moderateSpeed=10;
	 public bool turnLeftBool=false; 
	 public bool turnRightBool=false; 
	 bool blockBool=false;
	 float turnRoll=10;
	float tiltAroundY;
	 float revers=5; 
	float turnSpeed=4;
	float timeLimitLeft=2.5f;
	float timeLimitRight=2.5f;
	bool copBool;
	float startTurn=4;
	bool endBool;
	float spinTimer=2;
	
	public GameObject yellowLightLeft;
	public GameObject yellowLightRight;
	public Material yellowOff;
	public Material yellowOn;
	
	
	void Start () {

		// The int overload gives a whole speed from 8 to 19.
		moderateSpeed=Random.Range(8,20);
		rigidbody.velocity=Vector3.forward*moderateSpeed; 
		// dis is the furthest x a right turn may reach, which is tighter on a two-way road.
		if(SelectWay.twoWayBool) dis=-1.3f;
		else dis=6.5f;
	}
	
	

void OnCollisionEnter(Collision col) { 




			if(col.gameObject.name!="Road" && col.contacts[0].otherCollider.name=="col" && !copBool) {
				
		       // The car drops by 2 to 5 for one push, then moderateSpeed is restored and given to
		       // the other body. Example: at 12 with revers 3, this car goes to 9 and the other to
		       // 12.
		       revers=Random.Range(2,6);
				moderateSpeed=moderateSpeed-revers;
				rigidbody.velocity=Vector3.forward*moderateSpeed;
				moderateSpeed=moderateSpeed+revers;
				col.rigidbody.velocity=Vector3.forward*moderateSpeed;
			}	
		
		
		
		
			// Only the latest collision counts, so touching a vehicle blocks turning until a
			// collision with something else.
			if(col.gameObject.tag=="vehicle")blockBool=true; else blockBool=false;
		
			if(col.gameObject.tag=="Player" && !endBool) {
				endBool=true; 
		
				// endBool also makes FixedUpdate spin the car instead of easing its tilt.
				rigidbody.velocity=Vector3.zero;		
			}
		}
		
		
void gameOverApp() {

			// Spins for one second as spinTimer runs from 2 to 1: it turns 100 degrees per second
			// and moves forward 20 units per second.
			if(spinTimer>1) {
				spinTimer-=Time.deltaTime;
			transform.Rotate(Vector3.down * Time.deltaTime * 100, Space.World);
			transform.Translate(Vector3.forward * 20 * Time.deltaTime);
			}
		}


void turnVehicleSide() {

		// Does nothing if a turn is already in progress, so a running turn keeps its timers.
		if(turnLeftBool==false && turnRightBool==false) {
		
		if(!SelectWay.twoWayBool) {
		
			// On a one-way road a car with x between -7.5 and 0 moves right, and any other car
			// moves left.
			if(transform.position.x>-7.5f && transform.position.x<0) turnRightBool=true;
			else turnLeftBool=true;
		}
		
		else {
		    // On a two-way road the band that moves right narrows to x between -7.5 and -3.5.
		    if(transform.position.x>-7.5f && transform.position.x<-3.5f) turnRightBool=true;
            else turnLeftBool=true;

		}
		
		timeLimitLeft=2.5f;
		timeLimitRight=2.5f;
		}
		}
		

	void FixedUpdate () {
	
	// startTurn counts down from 4 to 1, which gives three seconds before any random turn.
	if(startTurn>1)startTurn-=Time.deltaTime;
	
	else {
	 // The int overload gives 0 to 999, so each value below has a 1-in-1000 chance per step.
	 turnRoll=Random.Range(0,1000);
	 	if(turnLeftBool==false && turnRightBool==false && !carControlerSec.copApp) {
			if(turnRoll==137) {
				turnLeftBool=true; 
			}
			else if(turnRoll==453) { 
				turnRightBool=true; 
			}
			timeLimitLeft=2.5f;
			timeLimitRight=2.5f;
		}
	
	}
	
	// Cars within 2 units of the police car's x are pushed to turn aside.
	if(transform.position.x>carControlerSec.copPosX-2 && transform.position.x<carControlerSec.copPosX+2) {
	 
	  turnVehicleSide();
	  
	
		

	}
	
		
	
		if(turnLeftBool) {
			if(timeLimitLeft>1) {
				// A left turn continues only while x stays above -6.3 and no vehicle blocks the
				// car.
				if(transform.position.x>-6.3f && !blockBool) {
					 timeLimitLeft-=Time.deltaTime;
					 tiltAroundY=-10; 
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
				if(transform.position.x<dis && !blockBool) {
					timeLimitRight-=Time.deltaTime;
					tiltAroundY=10;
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
		
		// Destroys the car once it leaves the z range from -21 to 125.
		if(transform.position.z<-21 || transform.position.z>125) Destroy(gameObject);
		if(endBool) gameOverApp();
		else {
		// Eases rotation toward the tilt at a rate of 4 times the frame time, so a finished turn
		// straightens gradually.
		Quaternion target=Quaternion.Euler(0,tiltAroundY,0);
		transform.rotation = Quaternion.Slerp(transform.rotation,target,Time.deltaTime*turnSpeed);
		}
	}
}
