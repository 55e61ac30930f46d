/*
 * Runs the start menu. Start resets per-match values in the shared GameGlobals, picks a GUI skin
 * by screen scale, requests sign-in at most once, and asks AdsUtil for an interstitial ad. OnGUI
 * then draws the backdrop, the settings and info panels, link buttons and the two play buttons.
 * Both play buttons start the same coroutine, which shows the ad and then loads the team selection
 * scene with the game type chosen by the button pressed. Update fills in placeholder member values
 * whenever the member id is empty.
 */
using UnityEngine;
using System.Collections;

public class GameStartMenuScript : MonoBehaviour {

	public GUISkin guiSkin;
	public Texture2D backdrop;
	GameGlobals gameGlobals;
	private WWW www1;
	
	public Font counterFont;
	GUIStyle style;
	GUIStyleState styleState;
	
	GUIStyle styleblack;
	GUIStyleState styleStateBlack;
	
	public string labelUsername;
	
	/// <summary>
	/// Set only by the CHAMPIONSHIP button, before the coroutine starts; the coroutine reads it
	/// after its waits to pick the game type.
	/// </summary>
	bool newChamButtonPressed;

	public Texture2D textureSettingsBack;
	public Texture2D disabledTexture;
	public Texture2D textureInfoBack;
	
	AdsUtil adsUtil;
	/// <summary>
	/// Becomes true once the ad-then-load sequence begins; it hides the play buttons and stops the
	/// coroutine from showing the ad a second time.
	/// </summary>
	bool isInterstitialAdsShown;
	
	/// <summary>
	/// Set by OnApplicationPause; OpenFacebookPage reads and clears it to tell whether the app link
	/// took the user out of the app.
	/// </summary>
	bool leftApp;

	void Start () {
		style = new GUIStyle();
		style.fixedWidth=200;
		style.fixedHeight=200;
		style.font = counterFont;
		styleState = new GUIStyleState();
		styleState.textColor = new Color(255,255,255);
		style.normal=styleState;
		
		styleblack = new GUIStyle();
		styleblack.fixedWidth=200;
		styleblack.fixedHeight=200;
		styleblack.font = counterFont;
		styleStateBlack = new GUIStyleState();
		styleStateBlack.textColor = new Color(0,0,0);
		styleblack.normal=styleStateBlack;
		
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));
	
		// Start runs before this script's first Update, so on a first load the id is still empty
		// and the label is left unchanged; on later visits Update has stored "-1", and the label
		// reads "username: -".
		if(gameGlobals.gMemberId == null || gameGlobals.gMemberId == string.Empty){
		}else{
			labelUsername = "username: "+gameGlobals.gUsername;
		}
		
		newChamButtonPressed = false;
		// The checked flag lives on GameGlobals rather than here, so reopening this menu does not
		// request authentication again.
		if(!gameGlobals.gIsAuthenticationChecked){
			gameGlobals.gIsAuthenticationChecked = true;
			Debug.Log("GameCenterUtil.getInstance().authenticate()");
			GameCenterUtil.getInstance().authenticate();
		}
		
		// Picks the skin that matches the scale factor; the 6X and 8X scales reuse the 4X skin,
		// and an unmatched scale keeps the skin assigned in the inspector.
		if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_1X){
			guiSkin = (GUISkin)Resources.Load("500Skin1X",typeof(GUISkin));
		}else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_1_5X){
			guiSkin = (GUISkin)Resources.Load("500Skin1_5X",typeof(GUISkin));
		}else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_2X){
			guiSkin = (GUISkin)Resources.Load("500Skin2X",typeof(GUISkin));
		}else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_3X){
			guiSkin = (GUISkin)Resources.Load("500Skin3X",typeof(GUISkin));
		}else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_4X){
			guiSkin = (GUISkin)Resources.Load("500Skin4X",typeof(GUISkin));
		}else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_6X){
			guiSkin = (GUISkin)Resources.Load("500Skin4X",typeof(GUISkin));
		}else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_8X){
			guiSkin = (GUISkin)Resources.Load("500Skin4X",typeof(GUISkin));
		}
				
		// Time scale is global, so setting it to 1 makes time run normally on this menu whatever
		// an earlier scene set.
		Time.timeScale = 1f;
		
		gameGlobals.gGameInfoOn = false;
		gameGlobals.gGameHelp = false;
		
		//reset game
		gameGlobals.gCollisionScore = 0;
		gameGlobals.gTotalScore = 0;
		gameGlobals.currentMatchGoalScoreCoef = 1;
		gameGlobals.currentMatchHardDegreeCoef = 1;
		
		// The interstitial is requested as soon as the menu opens, giving it time to load before a
		// play button asks to display it.
		adsUtil = (AdsUtil) FindObjectOfType(typeof(AdsUtil));
		adsUtil.requestInterstitalInstant();
		
		isInterstitialAdsShown = false;
	}
	
	void OnGUI () {
		if (guiSkin) {
			GUI.skin = guiSkin;
		} else {
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		}
		
		// The backdrop spans the full screen width and keeps its aspect ratio; multiplying before
		// dividing keeps integer precision. For example, a 1024 by 512 texture on an 800-wide
		// screen is 800*512/1024 = 400 pixels high.
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.width * backdrop.height / backdrop.width), backdrop);
		
		if(gameGlobals.gGameInfoOn){
			
			// Sizes are design pixels times gScreenSize, measured up from the bottom edge; at
			// scale 2 this panel is 512 by 96 and starts 224 pixels above the bottom.
			GUI.DrawTexture(new Rect(50 * gameGlobals.gScreenSize,Screen.height-112 * gameGlobals.gScreenSize,256 * gameGlobals.gScreenSize,48* gameGlobals.gScreenSize),textureInfoBack);
		
			GUI.Label(new Rect(130 * gameGlobals.gScreenSize,Screen.height-113 * gameGlobals.gScreenSize,100 * gameGlobals.gScreenSize,27 * gameGlobals.gScreenSize),"developed by",guiSkin.FindStyle("CarterOne16"));
			GUI.Label(new Rect(130 * gameGlobals.gScreenSize,Screen.height-102 * gameGlobals.gScreenSize,100 * gameGlobals.gScreenSize,27 * gameGlobals.gScreenSize),"sam porter",guiSkin.FindStyle("CarterOne16"));
			GUI.Label(new Rect(130 * gameGlobals.gScreenSize,Screen.height-91 * gameGlobals.gScreenSize,100 * gameGlobals.gScreenSize,27 * gameGlobals.gScreenSize),"visit jalderen.example for more games",guiSkin.FindStyle("CarterOne16"));

		}
		
		if(gameGlobals.gGameHelp){
			
			// In the settings column, three invisible buttons spaced 50 scaled pixels apart lie
			// over the icons in the panel texture: sound, music and the info panel.
			GUI.DrawTexture(new Rect(20 * gameGlobals.gScreenSize,Screen.height-222 * gameGlobals.gScreenSize,48* gameGlobals.gScreenSize,210 * gameGlobals.gScreenSize),textureSettingsBack);
			if(GUI.Button(new Rect(20 * gameGlobals.gScreenSize,Screen.height-214 * gameGlobals.gScreenSize,48 * gameGlobals.gScreenSize,48 * gameGlobals.gScreenSize),"",guiSkin.FindStyle("invisiblebutton"))) {
				gameGlobals.setSoundPref(!gameGlobals.gGameSoundOn);
			}

			if(GUI.Button(new Rect(20 * gameGlobals.gScreenSize,Screen.height-164 * gameGlobals.gScreenSize,48 * gameGlobals.gScreenSize,48 * gameGlobals.gScreenSize),"",guiSkin.FindStyle("invisiblebutton"))) {
				gameGlobals.setMusicPref(!gameGlobals.gGameMusicOn);
			}
			
			if(GUI.Button(new Rect(20 * gameGlobals.gScreenSize,Screen.height-114 * gameGlobals.gScreenSize,48 * gameGlobals.gScreenSize,48 * gameGlobals.gScreenSize),"",guiSkin.FindStyle("invisiblebutton"))) {
				gameGlobals.gGameInfoOn = !gameGlobals.gGameInfoOn;
			}
			
			// Drawn after the buttons so the disabled overlay covers the icon of any setting that
			// is off.
			if(!gameGlobals.gGameSoundOn){
				GUI.DrawTexture(new Rect(20 * gameGlobals.gScreenSize,Screen.height-214 * gameGlobals.gScreenSize,48 * gameGlobals.gScreenSize,48 * gameGlobals.gScreenSize),disabledTexture);
			}
			
			if(!gameGlobals.gGameMusicOn){
				GUI.DrawTexture(new Rect(20 * gameGlobals.gScreenSize,Screen.height-164 * gameGlobals.gScreenSize,48 * gameGlobals.gScreenSize,48 * gameGlobals.gScreenSize),disabledTexture);
			}
			
		}
		
		// Opening or closing the settings panel always closes the info panel as well.
		if(GUI.Button(new Rect(12 * gameGlobals.gScreenSize,Screen.height-66 * gameGlobals.gScreenSize,64 * gameGlobals.gScreenSize,64 * gameGlobals.gScreenSize),"",guiSkin.FindStyle("settings"))) {
			gameGlobals.gGameHelp = !gameGlobals.gGameHelp;
			gameGlobals.gGameInfoOn = false;
		}
		
			
		if(GUI.Button(new Rect(80 * gameGlobals.gScreenSize,Screen.height-66 * gameGlobals.gScreenSize,64 * gameGlobals.gScreenSize,64 * gameGlobals.gScreenSize),"",guiSkin.FindStyle("scores"))) {					
			GameCenterUtil.getInstance().showLeaderBoards();

		}
		
		
		
		if(GUI.Button(new Rect(150 * gameGlobals.gScreenSize,Screen.height-58 * gameGlobals.gScreenSize,128 * gameGlobals.gScreenSize,48 * gameGlobals.gScreenSize),"MORE GAMES",guiSkin.FindStyle("rectOrangeButton"))) {					
			Application.OpenURL("market://search?q=pub:jalderengames");
		}
		
		
		// The three social buttons sit in a row around the screen centre, starting 10 scaled
		// pixels above the backdrop's bottom edge, which is computed as above.
		if(GUI.Button(new Rect(Screen.width/2-60 * gameGlobals.gScreenSize, Screen.width * backdrop.height / backdrop.width -10 * gameGlobals.gScreenSize, 36 * gameGlobals.gScreenSize, 36 * gameGlobals.gScreenSize),"",guiSkin.FindStyle("fb_but"))) {					
			Application.OpenURL("http://www.facebook.com/jalderen");
		}
		
		
		if(GUI.Button(new Rect(Screen.width/2-18 * gameGlobals.gScreenSize, Screen.width * backdrop.height / backdrop.width -10 * gameGlobals.gScreenSize, 36 * gameGlobals.gScreenSize, 36 * gameGlobals.gScreenSize),"",guiSkin.FindStyle("tw_but"))) {					
			Application.OpenURL("http://www.twitter.com/jalderengames");
		}

		
		if(GUI.Button(new Rect(Screen.width/2+24 * gameGlobals.gScreenSize, Screen.width * backdrop.height / backdrop.width -10 * gameGlobals.gScreenSize, 36 * gameGlobals.gScreenSize, 36 * gameGlobals.gScreenSize),"",guiSkin.FindStyle("gplus_but"))) {					
			Application.OpenURL("https://plus.google.com/+JalderenGames/about");
		}
		
		// While the ad sequence runs, a loading label replaces both play buttons, so neither can
		// be pressed again.
		if(isInterstitialAdsShown == false){
			if(GUI.Button(new Rect(Screen.width - 76 * gameGlobals.gScreenSize,Screen.height-66 * gameGlobals.gScreenSize,64 * gameGlobals.gScreenSize,64 * gameGlobals.gScreenSize),"",guiSkin.FindStyle("forward_but"))) {
				StartCoroutine(loadAdsAndTeamSelect());	
			}
			if(GUI.Button(new Rect(Screen.width - 200 * gameGlobals.gScreenSize,Screen.height-58 * gameGlobals.gScreenSize,120 * gameGlobals.gScreenSize,48 * gameGlobals.gScreenSize),"CHAMPIONSHIP",guiSkin.FindStyle("rectOrangeButton"))) {
				newChamButtonPressed = true;
				StartCoroutine(loadAdsAndTeamSelect());
			}
		}else{
			GUI.Label(new Rect(Screen.width - 86 * gameGlobals.gScreenSize,Screen.height-46 * gameGlobals.gScreenSize,100 * gameGlobals.gScreenSize,27 * gameGlobals.gScreenSize),"loading...",guiSkin.FindStyle("CarterOne16"));
		}
		
	}
	
	/// <summary>
	/// Opens the app link first and waits one second. If a pause arrived in that time, the app is
	/// taken to have opened and the flag is cleared; otherwise the web page is opened.
	/// </summary>
	IEnumerator OpenFacebookPage() {
		Application.OpenURL("fb://profile/100000000000000/");
		yield return new WaitForSeconds(1.0f);
		if(leftApp){
			leftApp = false;
		}else{
			Application.OpenURL("https://www.facebook.com/jalderen/");
		}
	}
	
	void  OnApplicationPause () {
		leftApp = true;
	}
	
	/// <summary>
	/// Waits one second, then waits up to two more 2-second periods while the ad is not ready, at
	/// most five seconds in all. The ad display is then requested whether or not the ad is ready.
	/// If the sequence has already run, the ad part is skipped and only the scene load happens.
	/// </summary>
	IEnumerator loadAdsAndTeamSelect(){
		if(isInterstitialAdsShown == false){
			isInterstitialAdsShown = true;
			yield return new WaitForSeconds(1.0f);//wait a bit for shared gc error before showing interstitals
			
			for (int i=0;i<2;i++) {
				if(!adsUtil.isInterstitalReady()){
					yield return new WaitForSeconds(2.0f);
				}
				
			}
			
			adsUtil.displayInterstitalInstant();
			
		}
		
		// Type 1 is a new championship, type 0 a quick match.
		gameGlobals.gGameType = newChamButtonPressed ? 1 : 0;
		Application.LoadLevel("teamselect");
	}
	

	
	/// <summary>
	/// Runs every frame: a null or empty member id becomes "-1" and the username becomes "-", so
	/// the next Start finds a non-empty id.
	/// </summary>
	void Update () {
			
		if(gameGlobals.gMemberId == null || gameGlobals.gMemberId == string.Empty){
			gameGlobals.gMemberId = "-1";//null means first time this client is loaded.
			gameGlobals.gUsername = "-";
		}
	}
	
}
