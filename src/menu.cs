/*
 * Runs the menu scene. On start it loads a full-screen interstitial and a top banner, places the
 * sound and pause buttons near the top-right corner, and starts the menu music. Each frame it
 * starts the selected level when the object named play is clicked while the game is not paused,
 * and it quits on Escape. It shows the interstitial the first time that ad reports loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class menu : MonoBehaviour {

public GUITexture SoundBtn;
public GUITexture Pause;
public GUITexture Home;
   public soundBtn Sound;
   /// <summary>
   /// Set when the interstitial is shown, so it is shown at most once per scene load.
   /// </summary>
   bool adIsOn;
   BannerView bannerView;
   public GoogleMobileAds.Api.InterstitialAd interstitial;
		void Start () {
		
		interstitial = new GoogleMobileAds.Api.InterstitialAd( "ca-app-pub-0000000000000000/0000000000" );
		
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder( ).Build( );
		
		// Load the interstitial with the request.
		interstitial.LoadAd( request );
		
		AdRequest();
		
		int xpos=Screen.width;
		// Worked example: on an 800x480 screen the sound button sits at x=730, y=360. The pause
		// button sits at x=658, leaving a 12 px gap after its 60 px width.
		xpos-=70; int height=Screen.height-120;
		SoundBtn.pixelInset = new Rect(xpos,height,60,40);
		xpos-=72;
		Pause.pixelInset=new Rect(xpos,height,60,40);
		
		Sound.menu();
		}
	
		
		
		void AdRequest () {
		
					// Create a banner view at the top of the screen.
					bannerView = new BannerView("ca-app-pub-0000000000000000/1111111111", AdSize.SmartBanner, AdPosition.Top);
					
					// Create an empty ad request.
					AdRequest request = new AdRequest.Builder().Build();
					
					// Load the banner with the request.
					bannerView.LoadAd(request);
		
		
		}
	
		void OnDestroy () {
			bannerView.Destroy();
		}
	
		void Update () {


	

    		Ray ray ;
    		RaycastHit hit ;


        	ray = Camera.main.ScreenPointToRay (Input.mousePosition);

    		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit)) {
		
    			if(hit.collider.gameObject.name=="play" && carControlerSec.pauseOn==false) {
    				Application.LoadLevel (SelectBg.bgLevel);
    			}
		
   			}
  
  
  		if (Input.GetKey(KeyCode.Escape))
        		{
							Application.Quit();
        		}
        	
        	
  		if(!adIsOn && interstitial.IsLoaded()) {
  		
  		adIsOn=true;
  		interstitial.Show();
  		}
		}
}
