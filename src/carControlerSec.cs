/*
 * Runs an endless lane-dodging drive. The player car is held at a fixed height and depth while the
 * road, background, traffic and construction zones are moved backward each physics step. Update
 * turns touches into steering and brake flags. FixedUpdate uses those flags to steer, change road
 * and traffic speed, spawn traffic on a step counter, score distance, award combos and schedule
 * cop chases. The cop lane is shared with copchase through static fields. A collision with
 * anything not named Road sets endBool, after which the car spins and the gameOver scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

/// <summary>
/// Inspector-editable limits: x is clamped to xMin..xMax, while yMax and zMax are used as the car's
/// fixed height and depth rather than as maxima.
/// </summary>
[System.Serializable]
public class Boundary {
	public float xMin, xMax, yMax, zMax;
}

public class carControlerSec : MonoBehaviour {
	public float speed;
	/// <summary>
	/// Traffic spawns once vehicleApp, counted per physics step, exceeds this; after each spawn it
	/// is re-rolled from 35 to maxlimitGenerate minus one.
	/// </summary>
	int limitGenerate=100;
	/// <summary>
	/// Upper bound for that roll. Each time distanceCover passes 100 while accelerating, it shrinks
	/// by one, so traffic gets denser. It jumps back to 40 on reaching 20, and to 100 while
	/// braking.
	/// </summary>
	int maxlimitGenerate=100;
	float speedVehicle=10;
	float miniSpeedVehicle=10;
	float speedRoad=30;
	
	public float height = 30;
	
	bool accelBool=true;
	
	float vehicleY=0.03f;
	float vehicleZ=125;
	int vehicleApp;
	int distanceCover;
	
	public Boundary boundary;
	public GameObject roadObject;
	public GameObject cunstructionZone;
	public GameObject closeLane;
	public soundBtn Sound;
	
	/// <summary>
	/// The static fields here are shared with other scripts and persist across scene loads;
	/// scoreCount and kmCount are zeroed by the replay button in gameOver.
	/// </summary>
	public static bool pauseOn;
	
	bool accedentBool;
	bool copSoundBool;
	GameObject conZone;
	
	public GameObject[] gameObjArray;
	public GameObject[] gObjTwowayArray;
	
	public GameObject comboText;
	public GUITexture leftArrow;
	public GUITexture rightArrow;
	public GUITexture accBtn;
	public GUITexture deaccBtn;
	
	public GUITexture SoundBtn;
	public GUITexture Pause;
	public GUITexture Home;
	
	public Camera mainCam;
	public GameObject bg;
	
	public GameObject yellowLightLeft;
	public GameObject yellowLightRight;
	public Material yellowOff;
	public Material yellowOn;
	
	private bool moveLeft;
	private bool moveRight;
	
	public GameObject vanRay;
	public GameObject copCar;
	/// <summary>
	/// X of the lane holding the current cop car or closed lane. placeVehicle and the lower two-way
	/// branch do not spawn there, and the traffic loop leaves vehicles in that lane unmoved.
	/// </summary>
	public static float copPosX;
	public static bool copApp;
	public static bool instrucBool;
	
	public GameObject redLightLeft;
	public GameObject redLightRight;
	public Material redOff;
	public Material redOn;
	ArrayList vehicleArray;
	//string of lanes
	string[] vehiclePosArray;	
	string[] comboArray;
	Vector3 backPos;
	
	public float width;
	
	float X;
	float Y;
	float Z;
	
	// Use this for initialization
	void Start () {
		vehiclePosArray=new string[]{"-6.370036","-2.164444","2.301704","6.576787"};
		comboArray=new string[]{"100","200","300"};
		// The road's start position is saved so FixedUpdate can snap the road back once it scrolls
		// past z -12, making it loop.
		backPos=roadObject.transform.position;
		X=backPos.x;
		Y=backPos.y;
		Z=backPos.z;
		Sound.gameplay ();
		// The steering target starts at the current position, so the Lerp in FixedUpdate leaves
		// the car in place until an arrow is held.
		newPosition=new Vector3 (transform.position.x,transform.position.y,transform.position.z);
		vehicleArray=new ArrayList();
		SetScoreText ();
		// Buttons are laid out leftward from the right edge, 120 pixels below the top; on a
		// 1280-wide screen the sound, pause and home buttons sit at x 1210, 1138 and 1064.
		int screen=Screen.width;
		screen-=70;
		SoundBtn.pixelInset=new Rect(screen,Screen.height-120,60,40);
		screen-=72;
		Pause.pixelInset=new Rect(screen,Screen.height-120,60,40);
		screen-=74;
		Home.pixelInset=new Rect(screen,Screen.height-120,60,40);
		
		int kmPos=Screen.width;
		kmPos-=140;
		deaccBtn.pixelInset=new Rect(kmPos,40,140,70);
		
		scoreText.pixelOffset=new Vector2(Screen.width-500,-90);
		kmText.pixelOffset=new Vector2(Screen.width-750,-90);
	
	
	}
	float turnSpeed=4;
	float smooth=3;
	float tiltAngle=5;
	/// <summary>
	/// Steering target x, moved 0.1 per physics step while an arrow is held; it stops stepping once
	/// it passes 8.5 either way.
	/// </summary>
	float xPos=-0.6561819f;
	
	float comboTimer=10;
	float copTimer=14;
	
	float spinTimer=2;
	Vector3 newPosition;
	void FixedUpdate () {
		
		//GUI arrow controls to move car
		if(moveLeft){
			if(xPos>-8.5f){
				xPos-=0.1f;
				newPosition=new Vector3(xPos,0,0);
				yellowLightLeft.renderer.material=yellowOn;
				
				tiltAroundY=-10;
				
			}
		}
		else{
			
			yellowLightLeft.renderer.material=redOff;
		}
		
		if(moveRight){
			if(xPos<8.5f){
				xPos+=0.1f;
				newPosition=new Vector3(xPos,0,0);
				yellowLightRight.renderer.material=yellowOn;
				tiltAroundY=10;
			}
		}
		else{				
			yellowLightRight.renderer.material=redOff;
		}
		
		// With no arrow held, tilt follows the Horizontal axis, so keyboard input only leans the
		// car and never changes xPos.
		if(!moveLeft && !moveRight){
			tiltAroundY = Input.GetAxis("Horizontal") * tiltAngle;
		}
		
		if(!endBool){
			// Ease toward the target, then pin the rigidbody: x is clamped to the boundary, while
			// y and z are forced to yMax and zMax.
			transform.position=Vector3.Lerp(transform.position,newPosition,smooth* Time.deltaTime); 
			rigidbody.position =new Vector3 (Mathf.Clamp (rigidbody.position.x, boundary.xMin, boundary.xMax), boundary.yMax, boundary.zMax);

			Quaternion target=Quaternion.Euler(0,tiltAroundY,0);
			transform.rotation=Quaternion.Slerp(transform.rotation,target,Time.deltaTime*turnSpeed);
		}
		else{
			gameOverApp();	
			newPosition=new Vector3(xPos,0,10);
			transform.position=Vector3.Lerp(transform.position,newPosition,smooth* Time.deltaTime); 

		}
		// For example, with limitGenerate at 50 the next vehicle spawns 51 physics steps after the
		// last one, and then a new limit is rolled.
		if(vehicleApp >limitGenerate){
			vehicleApp=0;
			limitGenerate=Random.Range(35,maxlimitGenerate);
			if(SelectWay.twoWayBool){
				placeVehiTwoway();
			}
			else{
				placeVehicle();
			}
		}
		vehicleApp ++;
		
		// distanceCover gains 1 per step, plus 2 more while accelerating, so this fires every 34
		// steps at speed and every 101 otherwise; unless braking, it also adds distance score.
		if(distanceCover>100){
			distanceCover=0;
			if(maxlimitGenerate>20 && accelBool){
				maxlimitGenerate--;
			}
			else if(maxlimitGenerate==20){
				maxlimitGenerate=40;
			}
			if (!deaccelBool) {
				if(SelectWay.twoWayBool){
					scoreCount+=2;	
				}
				else{
					scoreCount++;
				}
				SetScoreText();
			}
		}
		distanceCover ++;
		
		if (roadObject.transform.position.z< - 12){
			roadObject.transform.position=new Vector3(X, Y, Z);
		}
		
		if(accelBool && !endBool){
			// From 30, road speed climbs 0.8 per step and is clamped back once past 60, so at top
			// speed it alternates between 60 and 60.8.
			if(speedRoad >60){
				speedRoad=60;
			}
			else{
				speedRoad +=0.8f;
				speedVehicle+=0.8f;
			}
			if(speedVehicle>50){
				speedVehicle=50;
			}
			distanceCover=distanceCover+2;
			
			if (!deaccelBool) {
				if(SelectWay.twoWayBool){
					scoreCount+=2;	
				}
				else{
					scoreCount++;
				}
				
				if(kmNumber>50){
					kmNumber=0;
					kmCount++;
				}
				kmNumber++;
				SetScoreText();
			}
			
			// On the first accelerating step after braking, the pitch is set to -2 once and
			// breakBool is cleared, so the next brake can tilt the car again.
			if(!startPickBool){
				transform.eulerAngles=new Vector3(-2,0,0);
				startPickBool=true;
				breakBool=false;
			}
			
			// The combo timer stalls at 1 until road speed exceeds 59, so a combo needs about nine
			// seconds of acceleration ending at top speed.
			if(comboTimer >1){
				comboTimer-=Time.deltaTime;
			}
			else if(speedRoad>59){
				comboTimer=10;
				comboPoint ();
			}
		}
		else if (speedRoad>10) {					
			speedRoad -=0.5f;
			speedVehicle-=0.5f;
			
			startPickBool=false;
			maxlimitGenerate=100;
			miniSpeedVehicle=10;
			comboTimer=10;
			
			if(speedRoad>20){
				redLightLeft.renderer.material=redOn;
				redLightRight.renderer.material=redOn;
			}
			else{
				
				redLightLeft.renderer.material=redOff;
				redLightRight.renderer.material=redOff;
			}
		}
		
		// Holding the brake slows both speeds, cancels combo progress and raises maxlimitGenerate
		// back to 100, thinning traffic.
		if (deaccelBool && speedRoad>10) {
			speedRoad -=0.5f;
			speedVehicle-=0.5f;			
			
			startPickBool=false;
			maxlimitGenerate=100;
			comboTimer=10;		
		
			redLightLeft.renderer.material=redOn;
			redLightRight.renderer.material=redOn;
		}
		
		// breakBool limits the brake pitch to the first braking step; on later braking steps the
		// else branch below still moves traffic.
		if (deaccelBool && !breakBool && !endBool) {
			transform.eulerAngles=new Vector3(2,0,0);
			breakBool=true;
			
			miniSpeedVehicle=10;
			comboTimer=10;
		}
		else if(accelBool){
			    
				if(miniSpeedVehicle<40){
					miniSpeedVehicle+=0.2f;
				}
				// Traffic speed is re-rolled each step as a random value between miniSpeedVehicle
				// and its current value.
				speedVehicle=Random.Range(miniSpeedVehicle,speedVehicle);
			
			redLightLeft.renderer.material=redOff;
			redLightRight.renderer.material=redOff;
			
			foreach(GameObject move in vehicleArray){
				if(move!=null && !endBool){
					
					if(move.transform.position.x!=copPosX){
						move.transform.Translate(Vector3.back * speedVehicle * Time.deltaTime,Space.Self);
					}
					
				}
			}	
		}
		
		if(!endBool){
			roadObject.transform.Translate(Vector3.back * speedRoad * Time.deltaTime,Space.Self);
			
			bg.transform.Translate(Vector3.back * speedRoad * Time.deltaTime,Space.Self);
			if(conZone!=null){
				conZone.transform.Translate(Vector3.back * speedRoad * Time.deltaTime,Space.Self);	
			}
			
					
			if(!copApp){			
				copchaseTimer();
			}
		}	
		
	}
	
	/// <summary>
	/// When the timer runs out, this rolls a new 14 to 29 second delay, a lane (only the first two
	/// in two-way mode) and ranObs. A ranObs of 1 places a vanRay at z 8.8 and a cop car at z -20.
	/// A ranObs of 0 places a closeLane marker and a construction zone at z 125, which then scrolls
	/// with the road.
	/// </summary>
	void copchaseTimer(){
		if(copTimer>1){
			copTimer-=Time.deltaTime;
		}
		else{		
			copTimer=Random.Range(14,30);
			
			int randomInt;
			if(SelectWay.twoWayBool ){
				randomInt = Random.Range(0, 2);
			}
			else{
			 randomInt = Random.Range(0, vehiclePosArray.Length);
			}
	
			//popup van rays
			ranObs=Random.Range(0,2);
			
			Vector3 placePos;
			if(ranObs==1){		
				placePos=new Vector3(float.Parse(vehiclePosArray[randomInt],CultureInfo.InvariantCulture) ,1,8.8f);
				Instantiate (vanRay,placePos,Quaternion.identity);
				
				if(!copSoundBool){
					Sound.police ();
					copSoundBool=true;
				}
			}
			else{
				placePos=new Vector3(float.Parse(vehiclePosArray[randomInt],CultureInfo.InvariantCulture),0.05f,8.8f);
				Instantiate (closeLane,placePos,Quaternion.identity);
			}
			
			copPosX=float.Parse(vehiclePosArray[randomInt],CultureInfo.InvariantCulture);
			copApp=true;
			copVanApp(copPosX);
		}
	}
	
	/// <summary>
	/// Kept from the last roll so copVanApp knows which follow-up object to spawn; it holds only 0
	/// or 1.
	/// </summary>
	float ranObs;
	public void copVanApp(float pos){
		
	
		if(ranObs==1){	
			Vector3 placePos=new Vector3(pos ,0.9f,-20);
			Instantiate (copCar,placePos,Quaternion.identity);
			
		}
		else {
			
			Vector3 placePos=new Vector3(pos ,0f,125);
			conZone=Instantiate (cunstructionZone,placePos,Quaternion.identity)as GameObject;
			
		}	
	}
	
	
	/// <summary>
	/// Picks a lane that avoids three repeats in a row and a random prefab. Accelerating spawns at
	/// z 125; otherwise it spawns at z -20, and only in lanes more than 2 units from the car.
	/// </summary>
	void placeVehicle(){
		noRepeatRandom (0,vehiclePosArray.Length);
		float posX=float.Parse(vehiclePosArray[finalNumber],CultureInfo.InvariantCulture);
		int rannum=Random.Range(0,gameObjArray.Length);
		
		if(posX!=copPosX){
			if(!deaccelBool && accelBool){
				vehicleZ= 125;		
				Vector3 placePos=new Vector3(posX,vehicleY,vehicleZ);
				
				GameObject Instance=Instantiate(gameObjArray[rannum], placePos, 
				                                Quaternion.identity) as GameObject;
				vehicleArray.Add(Instance);
			}
			else{
				vehicleZ=-20;	
				if(posX <transform.position.x -2 || posX >transform.position.x +2){
					
					Vector3 placePos=new Vector3(posX,vehicleY,vehicleZ);
					
					GameObject Instance=Instantiate(gameObjArray[rannum], placePos, 
					                                Quaternion.identity) as GameObject;
					
					vehicleArray.Add(Instance);
				}
			}
		}
	}
	
	/// <summary>
	/// Prefab indexes above 27 spawn in lanes 2 and 3 at z 125 with no cop-lane check; lower
	/// indexes use lanes 0 and 1 under the same rules as placeVehicle.
	/// </summary>
	void placeVehiTwoway(){
		
		int rannum=Random.Range(0,gObjTwowayArray.Length);
		if(rannum >27){
			noRepeatRandom (2,vehiclePosArray.Length);
			Vector3 placePos=new Vector3(float.Parse(vehiclePosArray[finalNumber],CultureInfo.InvariantCulture),vehicleY,125);
			GameObject Instance=Instantiate(gObjTwowayArray[rannum], placePos,Quaternion.identity)as GameObject;
			vehicleArray.Add(Instance);
		}
		else{
			noRepeatRandom (0,2);
			float posX=float.Parse(vehiclePosArray[finalNumber],CultureInfo.InvariantCulture);
			if(posX!=copPosX){
				if(!deaccelBool && accelBool){
					vehicleZ= 125;
					Vector3 placePos=new Vector3(posX,vehicleY,vehicleZ);
					
					GameObject Instance=Instantiate(gObjTwowayArray[rannum], placePos,Quaternion.identity)as GameObject;
					vehicleArray.Add(Instance);
				}
				else{
					vehicleZ=-20;
					Vector3 placePos=new Vector3(posX,vehicleY,vehicleZ);
					
					if(posX <transform.position.x -2 || posX >transform.position.x +2){
						GameObject  Instance=Instantiate(gObjTwowayArray[rannum], placePos,
						                                 Quaternion.identity)as GameObject;
						
						vehicleArray.Add(Instance);
					}
					
				}
			}
		}
		
	}
	
	/// <summary>
	/// Spawns the floating combo label at the car's screen position and adds a random 100, 200 or
	/// 300 to the score.
	/// </summary>
	void comboPoint(){
		GameObject num=	Instantiate(comboText,Vector3.zero,
		                         Quaternion.identity) as GameObject;
		Vector3 pos=mainCam.WorldToScreenPoint(transform.position);
		
		if(num!=null){
			num.guiText.pixelOffset=new Vector2(pos.x,pos.y);
			int rannum=Random.Range(0,comboArray.Length);
			num.guiText.text="+"+comboArray[rannum];
			scoreCount+=int.Parse(comboArray[rannum]);
			SetScoreText();
		}
		
	}
	
	int previousPreviousNumber;
	int previousNumber;
	int currentNumber;
	int finalNumber;
	/// <summary>
	/// Retries only when a draw equals both previous results, so a lane can repeat twice but not
	/// three times; since both start at 0, a first draw of 0 is retried.
	/// </summary>
	void noRepeatRandom (int min,int max)
	{
		while (true) {
			currentNumber = Random.Range (min, max);
			if (currentNumber != previousNumber || currentNumber != previousPreviousNumber) {
				finalNumber = currentNumber;
				previousPreviousNumber = previousNumber;
				previousNumber = currentNumber;
				break;
			}
		}
	}
	
	bool endBool;
	/// <summary>
	/// Any collision except with an object named Road ends the run and frees the shared cop lane.
	/// </summary>
	void OnCollisionEnter(Collision col){
		
		if(col.gameObject.name != "Road"){
			copPosX=0;
			copApp=false;
			endBool=true;
			
		}
	}
	
	
	bool deaccelBool;
	bool startPickBool;
	bool breakBool;
	
	/// <summary>
	/// Called every physics step after a crash: plays the crash sound once, spins the car at 100
	/// degrees per second for about one second, then loads gameOver.
	/// </summary>
	void gameOverApp(){
		if(!accedentBool){
			Sound.accedent ();
			accedentBool=true;
		}
		
		if(spinTimer >1){
			spinTimer-=Time.deltaTime;
			transform.Rotate(Vector3.up*Time.deltaTime*100,Space.World);
		}
		else{
			Application.LoadLevel ("gameOver");
		}		
	} 
	
	//Keep track of score counter value
	int kmNumber;
	public GUIText scoreText;
	public GUIText kmText;
	public static int scoreCount;
	public static int kmCount;	
	void SetScoreText(){
		scoreText.text="Score: "+scoreCount.ToString();
		kmText.text="km: "+kmCount.ToString();
	}	
	
	float tiltAroundY;
	Vector3 vehiNewPos;
	
	public static bool soundTogle=true;
	
	void Update () {
		
		// Any active touch can set a flag, but only touch index 0 clears one, so a second finger
		// keeps a button held while the first touches elsewhere.
		if(Input.touchCount >0){
			for(int i=0; i< Input.touchCount; i++){
				Touch myTouch=Input.GetTouch(i);
				
				if(myTouch.phase.Equals(TouchPhase.Began)||myTouch.phase.Equals(TouchPhase.Moved)||
				   myTouch.phase.Equals(TouchPhase.Stationary)){
				
					if(myTouch.phase.Equals(TouchPhase.Began) && (leftArrow.HitTest(myTouch.position,Camera.main)||rightArrow.HitTest(myTouch.position,Camera.main))){
						Sound.turn();
					}
					if(leftArrow.HitTest(myTouch.position,Camera.main)){
						moveLeft=true;
					}
					else if(i==0){
						moveLeft=false;
					}
					
					if(rightArrow.HitTest(myTouch.position,Camera.main)){
						moveRight=true;
					}
					else if(i==0){
						moveRight=false;
					}
					if(deaccBtn.HitTest(myTouch.position,Camera.main)){
						deaccelBool=true;
					}
					else if(i==0){
						deaccelBool=false;
					}
				}
				if(myTouch.phase.Equals(TouchPhase.Ended)){			
					if(leftArrow.HitTest(myTouch.position,Camera.main)){
						rigidbody.velocity =Vector3.zero;
						moveLeft=false;
					}
					
					if(rightArrow.HitTest(myTouch.position,Camera.main)){
						rigidbody.velocity=Vector3.zero;
						moveRight=false;
					}
					if(deaccBtn.HitTest(myTouch.position,Camera.main)){
						deaccelBool=false;
					}
				}
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
			
		}
	 
	}
	
}
