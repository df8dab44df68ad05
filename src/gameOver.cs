/*
 * Runs the game-over screen. It shows score and distance from carControlerSec's static counters,
 * lays out the top-right buttons, and loads an AdMob interstitial that is shown once it is ready.
 * It also configures an AdColony rewarded video. Clicks are found by raycasting from the mouse and
 * matching collider names, and they are ignored while pauseOn is set. Replay zeroes the counters
 * before reloading the chosen level; continue reloads it with the score kept, but only after the
 * video has finished.
 */
using UnityEngine;


public class gameOver : MonoBehaviour {

	public GameObject replayBtn;
	public GameObject bg;
	public GUIText scoreText;
	public GUIText kmText;
	
	public GUITexture SoundBtn;
	public GUITexture Pause;
	public GUITexture Home;
	
	public soundBtn Sound;
	
	public Material contShort;
	public Material cont;
	
	bool vidBool;
	public DynamicAds adver;
	bool adIsOn;
	
	/// <summary>
	/// Counts game-over visits, cycling 1, 2, 0.
	/// </summary>
	public static int loadInter=0;
    public GoogleMobileAds.Api.InterstitialAd interstitial;
	
	public string appVersion="version:1.0,store:google";//online store
	public string appId="YOUR_ADCOLONY_APP_ID";
	public string zoneId="YOUR_ADCOLONY_ZONE_ID";

	void Start () {
	interstitial = new GoogleMobileAds.Api.InterstitialAd("YOUR_ADMOB_INTERSTITIAL_ID");
       GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
        interstitial.LoadAd(request);
	
		AdColony.Configure( appVersion, appId, new string[]{ zoneId } );
	
		AdColony.OnVideoStarted = OnVideoStarted;
		
		AdColony.OnVideoFinished = OnVideoFinished;
			
		// The background starts with the short material and switches to cont when the video
		// finishes, marking continue as available.
		bg.renderer.material=contShort;
		
		SetScoreText();
		loadInter++;
		if(loadInter>2){
			loadInter=0;
		}
		int screen=Screen.width;
		screen-=70;
		SoundBtn.pixelInset=new Rect(screen,Screen.height-120,60,40);
		screen-=72;
		Pause.pixelInset=new Rect(screen,Screen.height-120,60,40);
		screen-=74;
		Home.pixelInset=new Rect(screen,Screen.height-120,60,40);
		
		Sound.menu ();

	}
	
	void OnVideoStarted() {
		Debug.Log ("An AdColony video is starting to play.");
	}
	void OnVideoFinished(bool ad_shown) {
	
		vidBool=true;
		bg.renderer.material=cont;	
	
	}
	
	void interstentialAd()
    {
        GoogleMobileAds.Api.InterstitialAd interstitial = new GoogleMobileAds.Api.InterstitialAd("YOUR_ADMOB_INTERSTITIAL_ID");
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
	
	// Update is called once per frame
	void Update () {
		
		Ray ray=Camera.main.ScreenPointToRay (Input.mousePosition);
		if(Input.GetMouseButtonDown(0)){
			RaycastHit hit;
		    if (Physics.Raycast(ray, out hit)){
			
				if(hit.collider.gameObject.name=="replayBtn"&& !carControlerSec.pauseOn){
					carControlerSec.scoreCount=0;
					carControlerSec.kmCount=0;	

					adver.GetComponent<DynamicAds>().Hide();
					Application.LoadLevel (SelectBg.bgLevel);				
				}
				if(hit.collider.gameObject.name=="SelectLevel"&& !carControlerSec.pauseOn){
					adver.GetComponent<DynamicAds>().Hide();
					Application.LoadLevel ("selectWay");
				}
				if(hit.collider.gameObject.name=="SelectBg"&& !carControlerSec.pauseOn){
					adver.GetComponent<DynamicAds>().Hide();
					Application.LoadLevel ("selectBg");
				}
				
				if(hit.collider.gameObject.name=="continue"&& !carControlerSec.pauseOn){
					
					// Until a video has finished, continue only requests a video; the level reload
					// waits for vidBool.
					if(!vidBool){
						if ( AdColony.IsVideoAvailable(zoneId) ){
							
							Debug.Log("Play AdColony Video");
							AdColony.ShowV4VC( false );
						}
						else
							Debug.Log("Video Not Available");
					}
					else{
						
						adver.GetComponent<DynamicAds>().Hide();
						Application.LoadLevel (SelectBg.bgLevel);
						
					}				
				}
				
				
			}
		}
		  // Check if the back key was pressed on this frame
        if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
           
        }
		
		   // adIsOn makes the interstitial show once per scene load, as soon as it reports loaded.
		   if (!adIsOn)
        {
			if (interstitial.IsLoaded())
            {
                adIsOn = true;
                interstitial.Show();
            }
		}
		
	}
	void SetScoreText(){
		scoreText.text=carControlerSec.scoreCount.ToString();
		kmText.text=carControlerSec.kmCount.ToString();
	}
}
