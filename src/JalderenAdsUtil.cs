/*
 * Runs an intro screen that shows a splash logo for three seconds while asking a web service for
 * an ad, then may download and show the ad image before moving on to the StartMenu scene. Update
 * drives a state machine in adLoadStatus (0 idle, 1 request sent, 2 reply accepted, 3 image
 * requested, 4 image ready, 5 skip), and OnGUI reads it to decide what to draw and when to leave.
 * An ad is shown only when the value the server sends for its key differs from the one saved in
 * PlayerPrefs, so each value is shown once per device. Taps or clicks above the bottom strip open
 * the ad's link; the exit button in that strip, an error or a timeout loads StartMenu.
 */
using UnityEngine;
using System;

public class JalderenAdsUtil : MonoBehaviour {
		private bool tokenSent;
		
		private WWW wwwAds;
		private WWW wwwImg;
		
		private string shockAdKey;
		private string shockAdValue;
		private string shockAdImgPath;
		private string shockAdLink;
	
		private string gameName;
		
		/// <summary>
		/// loadStartTime and mainStartTime use -1 to mean not yet stamped; Update sets both on its
		/// first frame, and OnGUI treats -1 as still in the splash phase.
		/// </summary>
		private float loadStartTime;
		private float imgLoadStartTime;
		private float mainStartTime;
		
		private int adLoadStatus;
		private Texture2D adImage;
		
		private Texture2D jalderenSplashImage;
		public Texture2D adsOverlayBackImage;
	
		public GUISkin guiSkin;
	
		private bool startSceneLoading;
		
		private GameGlobals gameGlobals;
	
	// Use this for initialization
	void Start () {
		tokenSent=false;
		wwwAds=null;
		wwwImg=null;
		loadStartTime=-1;
		mainStartTime=-1;
		startSceneLoading=false;
		adLoadStatus=0;
		gameGlobals=(GameGlobals)FindObjectOfType(typeof(GameGlobals));
		gameName=gameGlobals.gameName;
		
		// If gScreenSize matches none of these sizes, the skin assigned in the inspector is kept.
		if (gameGlobals.gScreenSize==GameGlobals.GAME_SCREEN_SIZE_1X) guiSkin = (GUISkin)Resources.Load("500Skin1X",typeof(GUISkin)); else
		if (gameGlobals.gScreenSize==GameGlobals.GAME_SCREEN_SIZE_1_5X) guiSkin = (GUISkin)Resources.Load("500Skin1_5X",typeof(GUISkin)); else
		if (gameGlobals.gScreenSize==GameGlobals.GAME_SCREEN_SIZE_2X) guiSkin = (GUISkin)Resources.Load("500Skin2X",typeof(GUISkin)); else
		if (gameGlobals.gScreenSize==GameGlobals.GAME_SCREEN_SIZE_3X) guiSkin = (GUISkin)Resources.Load("500Skin3X",typeof(GUISkin)); else
		if (gameGlobals.gScreenSize==GameGlobals.GAME_SCREEN_SIZE_4X) guiSkin = (GUISkin)Resources.Load("500Skin4X",typeof(GUISkin));
	
		jalderenSplashImage = (Texture2D)Resources.Load("png/jalderen_splash_4x_new",typeof(Texture2D));
	
	}
	
	// Update is called once per frame
	void Update () {

		// measure total time spent in intro
		if (loadStartTime==-1) loadStartTime=Time.time;
		if (mainStartTime==-1) mainStartTime=Time.time;
		
		// These run before the reply is parsed, so an ad accepted in this frame has its image
		// requested on the next frame.
		loadAdImage();
		waitAdImageLoad();
		
		if (!tokenSent) {
			adLoadStatus=1;
			
			// UTC ticks give every request a different query string.
			string dataString=""+DateTime.UtcNow.Ticks;
			gameName="wtb14_a";
			wwwAds = new WWW("http://www.ads.example/ios/ads.jsp?profile="+gameName+"&gS="+gameGlobals.gScreenSize+"&curmilli="+dataString);
			tokenSent=true;
			// Restarts the 3-second window that OnGUI allows while adLoadStatus is still 1.
			loadStartTime=Time.time;
		}
		
		if (adLoadStatus==1 && wwwAds!=null && wwwAds.isDone) {
			
			string[] strValues;
			
			strValues = wwwAds.data.Split(char.Parse("|"));
			if (strValues==null) return;
			// A reply with fewer than five fields leaves the status at 1, so OnGUI falls through
			// to StartMenu once that 3-second window runs out.
			if (strValues.Length<5) return;
			
			// An accepted reply has the form ok|key|value|imagePath|link.
			if (strValues[0].Equals("ok")) {
				shockAdKey=strValues[1];
				shockAdValue=strValues[2];
				shockAdImgPath=strValues[3];
				shockAdLink=strValues[4];
				
				adLoadStatus = 2;//AD_LOAD_AD_SGET_OK;
				
				string adValue = PlayerPrefs.GetString(shockAdKey,"0");
				
				// The value is saved before the image loads, so a later run with the same server
				// value takes the else branch and skips the ad.
				if (adValue!=shockAdValue) {
					// Override last stored value and go on loading the picture
					
					PlayerPrefs.SetString(shockAdKey,shockAdValue);
					
					wwwAds=null;
				} else {
					// close whole operation here and don't show add and go to StartMenu
					
					adLoadStatus = 5;//AD_LOAD_NULL_OR_ERR;
					wwwAds=null;
					
				}
			} else {
				adLoadStatus = 5;//AD_LOAD_NULL_OR_ERR;
				wwwAds=null;
			}
		}
		
	}
	
	void loadAdImage() {
		if (adLoadStatus==2) {
			adLoadStatus = 3;//AD_LOAD_AD_IMG_SENT;
			wwwImg = new WWW(shockAdImgPath);	
		}
	}
	
	void waitAdImageLoad() {
		if (adLoadStatus==3 && wwwImg!=null && wwwImg.isDone) {
			adImage = wwwImg.texture;
			adLoadStatus = 4;//AD_LOAD_AD_IMG_OK;
		}
		
	}
	
	void OnGUI () {
	
		if (guiSkin) {
			GUI.skin=guiSkin;
		} else Debug.Log("StartMenuGUI: GUI Skin object missing!");
		
		if (startSceneLoading) return;
		
		// During the first 3 seconds only the background and the centred 180x18 logo, scaled by
		// gScreenSize, are drawn.
		if (mainStartTime==-1 || Time.time-mainStartTime<3.0f) {
			// show logo panel
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),adsOverlayBackImage);
			
			GUI.DrawTexture(new Rect(Screen.width/2-90*gameGlobals.gScreenSize,Screen.height/2-9*gameGlobals.gScreenSize,180*gameGlobals.gScreenSize,18*gameGlobals.gScreenSize),jalderenSplashImage);
			
		} 
		else {
			
			// Top Background needs to be overwulled completely
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),adsOverlayBackImage);
			
			GUI.DrawTexture(new Rect(Screen.width/2-90*gameGlobals.gScreenSize,Screen.height/2-9*gameGlobals.gScreenSize,180*gameGlobals.gScreenSize,18*gameGlobals.gScreenSize),jalderenSplashImage);
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),adsOverlayBackImage);
		
			// Leaves on an error or an already-seen ad, or when no reply has arrived 3 seconds
			// after the request; status 2 draws nothing extra because it lasts only until the next
			// Update.
			if (adLoadStatus==5 || (adLoadStatus==1 && Time.time-loadStartTime>3.0f))  {
				Application.LoadLevel("StartMenu");
				startSceneLoading=true;
				return;
			} else if (adLoadStatus==3)  GUI.Label(new Rect(Screen.width/2 - 50*gameGlobals.gScreenSize, Screen.height/2 - 25*gameGlobals.gScreenSize,100*gameGlobals.gScreenSize,50*gameGlobals.gScreenSize),"loading ...",guiSkin.FindStyle("CarterOne16"));
			
			else if (adLoadStatus==4) {
				
				// The ad is drawn at its native pixel size, centred, and raised by 25*gScreenSize.
				GUI.DrawTexture(new Rect(Screen.width/2-adImage.width/2,Screen.height/2-25*gameGlobals.gScreenSize-adImage.height/2,adImage.width,adImage.height),adImage);
				
				if (gameGlobals.targetPlatform!=GameGlobals.WEBPLAYER) {
						
					for (int i=0;i<Input.touchCount;i++) {
							
						Touch touch = Input.GetTouch(i);
				
						if (touch.phase == TouchPhase.Ended) {
								
							// Touch y counts from the bottom, while the exit button sits in GUI
							// coordinates from Screen.height-64*s to Screen.height-16*s; with
							// gScreenSize 2, a tap counts only above y=128, clear of the button.
							if (touch.position.y >64*gameGlobals.gScreenSize) {	
								Application.OpenURL(shockAdLink);
							}
						}
				
					}
						
				} else {
						
					if (Input.GetMouseButtonUp(0)) {
						if (Input.mousePosition.y>64*gameGlobals.gScreenSize) 
							Application.OpenURL(shockAdLink);
						
					}	
				}
			}
			
			// After 8 seconds the exit button appears even if the image is still loading.
			if (adLoadStatus==4 || (Time.time-mainStartTime>8.0f)) {
				if (GUI.Button(new Rect(Screen.width/2-24*gameGlobals.gScreenSize,Screen.height-64*gameGlobals.gScreenSize,48*gameGlobals.gScreenSize,48*gameGlobals.gScreenSize),"",guiSkin.FindStyle("exit"))) {
					Application.LoadLevel("StartMenu");
				}
			}
			
		}
	}
}
