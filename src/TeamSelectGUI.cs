/*
 * Runs the team-picking screen and the cup picker that follows it, drawn with Unity's
 * immediate-mode GUI and scaled by gameGlobals.gScreenSize. Start clears both team ids to -1,
 * loads a skin that fits the scale and requests an interstitial ad. On each OnGUI pass,
 * isToSelectGameType decides which of the two screens is drawn. The first team click sets the
 * player's team and a later, different click sets the opponent; appLoadLevel then shows the next
 * button. In cup mode (gGameType 1) that button loads "briefing", otherwise it opens the cup
 * picker, whose buttons may show an ad before loading "hummerfootball003".
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// TEAM SELECT (GUI) SCRIPT
/// </summary>

public class TeamSelectGUI : MonoBehaviour {
	
	public GUISkin guiSkin;								// Auto Skin object
	/// <summary>
	/// Found in Start and shared with other scenes; every rectangle here multiplies its base units
	/// by its gScreenSize.
	/// </summary>
	private GameGlobals gameGlobals;					// Game Globals object
	private bool isLoading;								// Team Select Form Loading

	private Rect bayrakCercevePosition;					// Border

	/// <summary>
	/// While false, the next button is hidden and the cup picker's invisible buttons are not drawn.
	/// </summary>
	private bool isAppLoadAnotherLevel = false;			// Whether to load another scene, initialiases the appLoadLevel procedure
	private float isAppLoadAnotherLevelClickTime;		// Whether to load another scene, initialiases the appLoadLevel procedure

	/// <summary>
	/// Time of the last click that selectTeam accepted; a click less than 0.5 s later is ignored.
	/// </summary>
	private float lastSelectTime;
	private string chooseMyTeamOrOpponentTeam = "your team";
	
	/// <summary>
	/// 1 means the player's team is still to be picked, 2 means the opponent is. It never returns
	/// to 1 on this screen, so later accepted clicks only replace the opponent.
	/// </summary>
	private int selectTeamStatus = 1;					// select team step
	
	private string appLoadWhichLevel = "";				// Load which scene

	private bool isToSelectGameType = false;			// whether to choose game mode

	// Cup Textures
	public Texture2D beginnersCupTexture;
	public Texture2D magnetoCupTexture;
	public Texture2D realCupTexture;
	public Texture2D fantasyCupTexture;

	/// <summary>
	/// Index of the last clicked team row; with whichTeamSelectedStartTime it drives a 0.3 s
	/// enlarged-flag flash.
	/// </summary>
	[HideInInspector]
	public int whichTeamSelected = 0;					// which team selected
	public float whichTeamSelectedStartTime = 0f;

	private StoreGUI storeGUI;							// Store GUI

	private AdsUtil adsUtil = null;
	/// <summary>
	/// Set once the coroutine starts waiting for an ad; it also shows the "loading..." label under
	/// the cups.
	/// </summary>
	private bool isInterstitialAdsShown = false;
	/// <summary>
	/// Blocks a second coroutine run and further cup clicks once a load has begun.
	/// </summary>
	private bool isLevelLoading = false;

	// initialization
	private void Start () {

		isAppLoadAnotherLevelClickTime = Time.time;

		gameGlobals = (GameGlobals)FindObjectOfType (typeof(GameGlobals));
		storeGUI = (StoreGUI)FindObjectOfType (typeof(StoreGUI));
		
		// -1 means no team chosen yet; selectTeamGUI skips drawing the name and flag for that
		// slot.
		gameGlobals.gOppTeamId = -1;
		gameGlobals.gMyTeamId = -1;

		selectTeamStatus = 1;
		isAppLoadAnotherLevel = false;

		// Restores normal speed. WaitForSeconds in the coroutine and the Time.time debounce both
		// run on scaled time, so a timeScale of 0 would stall them.
		Time.timeScale=1;

		// if the game type is Cup, mark the championship game to continue
		if( gameGlobals.gGameType == 1 )
		{
			gameGlobals.gChampGameContinue = true;
		}

		// The 6X and 8X scales reuse the 4X skin. Any other value keeps whatever skin was assigned
		// in the inspector.
		if( gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_1X )
		{
			guiSkin = (GUISkin)Resources.Load("500Skin1X",typeof(GUISkin));
		}
		else if( gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_1_5X )
		{
			guiSkin = (GUISkin)Resources.Load("500Skin1_5X",typeof(GUISkin));
		}
		else if( gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_2X)
		{
			guiSkin = (GUISkin)Resources.Load("500Skin2X",typeof(GUISkin));
		}
		else if( gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_3X)
		{
			guiSkin = (GUISkin)Resources.Load("500Skin3X",typeof(GUISkin));
		}
		else if( gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_4X)
		{
			guiSkin = (GUISkin)Resources.Load("500Skin4X",typeof(GUISkin));
		}
		else if( gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_6X)
		{
			guiSkin = (GUISkin)Resources.Load("500Skin4X",typeof(GUISkin));
		}
		else if( gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_8X)
		{
			guiSkin = (GUISkin)Resources.Load("500Skin4X",typeof(GUISkin));
		}

		adsUtil = (AdsUtil)FindObjectOfType (typeof(AdsUtil));
		// The request is made now, so an ad has the whole team selection to load before a cup is
		// picked.
		adsUtil.requestInterstitalInstant ();

		isInterstitialAdsShown = false;
		isLevelLoading = false;
	}

	// fixedUpdate
	private void FixedUpdate()
	{
	}

	/// <summary>
	/// Records the target and flips the flag that shows the next button. No scene is loaded here;
	/// in the championship the next button loads appLoadWhichLevel, a quick match goes on to the
	/// cup screen.
	/// </summary>
	private void appLoadLevel( string whichLevel )
	{
		appLoadWhichLevel = whichLevel;
		isAppLoadAnotherLevel = true;	
		isAppLoadAnotherLevelClickTime = Time.time;
	}
	
	
	// OnGUI
	private void OnGUI()
	{	
		// The skin is applied before drawing on every pass; if it is missing, the only effect is a
		// log message.
		if(guiSkin) { GUI.skin = guiSkin; } else {Debug.Log("StartMenuGUI: GUI Skin object missing!"); }	

		if( !isToSelectGameType ){
			selectTeamGUI();
		}
		else{
			selectGameTypeGUI();
		}
	}

	// gui to select game type
	private void selectGameTypeGUI()
	{
		// The four cup pictures are 100x300 units at offsets -230, -110, +10 and +130 from the
		// screen centre, with 20-unit gaps. For example, at gScreenSize 2 on a 1920-wide screen
		// the first starts at x = 960 - 460 = 500.
		GUI.DrawTexture(new Rect(Screen.width/2 - 230*gameGlobals.gScreenSize, Screen.height/2 - 170*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize, 300*gameGlobals.gScreenSize), beginnersCupTexture);
		GUI.DrawTexture(new Rect(Screen.width/2 - 110*gameGlobals.gScreenSize, Screen.height/2 - 170*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize, 300*gameGlobals.gScreenSize), magnetoCupTexture);
		GUI.DrawTexture(new Rect(Screen.width/2 + 10*gameGlobals.gScreenSize, Screen.height/2 - 170*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize, 300*gameGlobals.gScreenSize), realCupTexture);
		GUI.DrawTexture(new Rect(Screen.width/2 + 130*gameGlobals.gScreenSize, Screen.height/2 - 170*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize, 300*gameGlobals.gScreenSize), fantasyCupTexture);

		if( GUI.Button(new Rect(12*gameGlobals.gScreenSize, Screen.height-66*gameGlobals.gScreenSize,64*gameGlobals.gScreenSize,64*gameGlobals.gScreenSize),string.Empty,guiSkin.FindStyle("prev_button"))) {
			Application.LoadLevel("StartMenu");
		}

		// Invisible "none"-style buttons on the same rectangles make the pictures clickable. A
		// click is ignored while isLevelLoading is set, but the button is still drawn.
		if( isAppLoadAnotherLevel )
		{	
			if (GUI.Button (new Rect (Screen.width / 2 - 230 * gameGlobals.gScreenSize, Screen.height / 2 - 170 * gameGlobals.gScreenSize, 100 * gameGlobals.gScreenSize, 300 * gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle ("none")) && !isLevelLoading) {
				// Quick match types run 0 to 3 in picture order. Only type 2 turns
				// gIsToKeepBallInFront off.
				gameGlobals.gQuickMatchType = 0; // beginners
				gameGlobals.gIsToKeepBallInFront = true;
				loadGameScene();

			}

			if (GUI.Button (new Rect (Screen.width / 2 - 110 * gameGlobals.gScreenSize, Screen.height / 2 - 170 * gameGlobals.gScreenSize, 100 * gameGlobals.gScreenSize, 300 * gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle ("none")) && !isLevelLoading) {
				gameGlobals.gQuickMatchType = 1; // magneto
				gameGlobals.gIsToKeepBallInFront = true;
				loadGameScene();
			}


			if (GUI.Button (new Rect (Screen.width / 2 + 10 * gameGlobals.gScreenSize, Screen.height / 2 - 170 * gameGlobals.gScreenSize, 100 * gameGlobals.gScreenSize, 300 * gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle ("none")) && !isLevelLoading) {
				gameGlobals.gQuickMatchType = 2; // real
				gameGlobals.gIsToKeepBallInFront = false;
				loadGameScene();
			}

			// The fantasy picture is always drawn, but it only becomes clickable once
			// gIsFantasyCupUnlocked is set.
			if (gameGlobals.gIsFantasyCupUnlocked) {
				if (GUI.Button (new Rect (Screen.width / 2 + 130 * gameGlobals.gScreenSize, Screen.height / 2 - 170 * gameGlobals.gScreenSize, 100 * gameGlobals.gScreenSize, 300 * gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle ("none")) && !isLevelLoading) {
					gameGlobals.gQuickMatchType = 3; // fantasty
					gameGlobals.gIsToKeepBallInFront = true;
					loadGameScene();
				}
			}

			storeGUI.storeTeamSelectGUI();

			if (isInterstitialAdsShown) {
				GUI.Label (new Rect (Screen.width / 2 - 50 * gameGlobals.gScreenSize, Screen.height - 42 * gameGlobals.gScreenSize, 100 * gameGlobals.gScreenSize, 27 * gameGlobals.gScreenSize), "loading...", guiSkin.FindStyle ("CarterOne32"));	
			}
		}
	}

	// load ads and game scene (hummerfootball003)
	IEnumerator loadAdsAndGameScene()
	{
		if (!isLevelLoading) {
			isLevelLoading = true;
			// Type 3 skips the ad entirely. Otherwise it waits 1 s, then checks twice, waiting 2 s
			// after each failed check, and displays the ad whether ready or not. A never-ready ad
			// gives 1 + 2 + 2 = 5 s; one that is ready after the first second adds no wait.
			if ((!isInterstitialAdsShown) && gameGlobals.gQuickMatchType != 3) {
				isInterstitialAdsShown = true;
				yield return new WaitForSeconds (1); // wait 1 second in order to load interstitial ads
				int interstitialReadyRequestTestCount = 0;
				for (interstitialReadyRequestTestCount = 0; interstitialReadyRequestTestCount < 2; interstitialReadyRequestTestCount++) {
					if (!adsUtil.isInterstitalReady ()) {
						yield return new WaitForSeconds (2); // wait other 2 seconds if ads is not ready yet
					}
				}
				adsUtil.displayInterstitalInstant ();
			}

			// The scene is loaded in both cases, after the ad when one was attempted and at once
			// for type 3.
			Application.LoadLevel ("hummerfootball003");
		}
	}

	// load game scene
	private void loadGameScene()
	{
		// Run as a coroutine, so the ad waits span frames instead of blocking OnGUI.
		StartCoroutine (loadAdsAndGameScene ());
	}
	
	// gui to selecg team
	private void selectTeamGUI()
	{
		// Centres a 480x320-unit area. For example, at gScreenSize 1 on 1280x720 the area starts
		// at (400, 200).
		int startPointX = Screen.width/2-(int)(240 * gameGlobals.gScreenSize);
		int startPointY = Screen.height/2-(int)(160 * gameGlobals.gScreenSize);
		
		// your team and enemy team
		GUI.Box(new Rect(startPointX+281*gameGlobals.gScreenSize,startPointY+259*gameGlobals.gScreenSize,185*gameGlobals.gScreenSize,26*gameGlobals.gScreenSize),GUIContent.none,guiSkin.FindStyle("tablesrowback"));
		GUI.Box(new Rect(startPointX+281*gameGlobals.gScreenSize,startPointY+289*gameGlobals.gScreenSize,185*gameGlobals.gScreenSize,26*gameGlobals.gScreenSize),GUIContent.none,guiSkin.FindStyle("tablesrowback"));

		GUI.Label(new Rect(startPointX+205*gameGlobals.gScreenSize,startPointY+258*gameGlobals.gScreenSize,100*gameGlobals.gScreenSize,27*gameGlobals.gScreenSize),"you:",guiSkin.FindStyle("CarterOne32"));
		GUI.Label(new Rect(startPointX+205*gameGlobals.gScreenSize,startPointY+288*gameGlobals.gScreenSize,100*gameGlobals.gScreenSize,27*gameGlobals.gScreenSize),"opp:",guiSkin.FindStyle("CarterOne32"));

		if( gameGlobals.gMyTeamId != -1 )
		{
			GUI.Label(new Rect(startPointX+340*gameGlobals.gScreenSize,startPointY+259*gameGlobals.gScreenSize,100*gameGlobals.gScreenSize,27*gameGlobals.gScreenSize),gameGlobals.gTeamList[gameGlobals.gMyTeamId].longName ,guiSkin.FindStyle("CarterOne32"));
			GUI.DrawTexture(new Rect(startPointX+283*gameGlobals.gScreenSize,startPointY+261*gameGlobals.gScreenSize,32*gameGlobals.gScreenSize,22*gameGlobals.gScreenSize), gameGlobals.smallFlagtextures[gameGlobals.gMyTeamId]);
		}
		
		if( gameGlobals.gOppTeamId != -1 )
		{
			GUI.Label(new Rect(startPointX+340*gameGlobals.gScreenSize,startPointY+289*gameGlobals.gScreenSize,100*gameGlobals.gScreenSize,27*gameGlobals.gScreenSize),gameGlobals.gTeamList[gameGlobals.gOppTeamId].longName ,guiSkin.FindStyle("CarterOne32"));
			GUI.DrawTexture(new Rect(startPointX+283*gameGlobals.gScreenSize,startPointY+291*gameGlobals.gScreenSize,32*gameGlobals.gScreenSize,22*gameGlobals.gScreenSize), gameGlobals.smallFlagtextures[gameGlobals.gOppTeamId]);
		}
	
		// the box where teams are inserted
		bayrakCercevePosition.x = -200; // don't show teams
		bayrakCercevePosition.y = -200;
		
		int teamButtonSizeX = (int)(31 * gameGlobals.gScreenSize);
		int teamButtonSizeY = (int)(13 * gameGlobals.gScreenSize);

		// Lays out 32 teams in 4 columns of 8: top is the row (i % 8) and from is the column (i /
		// 8), 117 units apart across and teamButtonSizeX (31 units) apart down, below a
		// teamButtonSizeY top margin. For example, i = 13 lands in row 5 of column 1.
		for(int i = 0 ; i < 32 ; i++)
		{		
			int top = i % 8;
			int from = Mathf.FloorToInt(i / 8f);

			GUI.Box(new Rect(startPointX+1*gameGlobals.gScreenSize+from*117*gameGlobals.gScreenSize,startPointY + teamButtonSizeY+teamButtonSizeX*top-1*gameGlobals.gScreenSize,114*gameGlobals.gScreenSize, 26*gameGlobals.gScreenSize),GUIContent.none,guiSkin.FindStyle("tablesrowback"));
			
		
			GUI.DrawTexture(new Rect(startPointX+3*gameGlobals.gScreenSize+from*117*gameGlobals.gScreenSize,startPointY + 1 * gameGlobals.gScreenSize+teamButtonSizeY+teamButtonSizeX*top,32*gameGlobals.gScreenSize, 22*gameGlobals.gScreenSize),gameGlobals.smallFlagtextures[i]);
			GUI.Label(new Rect(startPointX+3*gameGlobals.gScreenSize+from*117*gameGlobals.gScreenSize+34*gameGlobals.gScreenSize,startPointY + teamButtonSizeY+teamButtonSizeX*top+3*gameGlobals.gScreenSize,105*gameGlobals.gScreenSize, 18*gameGlobals.gScreenSize),gameGlobals.gTeamList[i].longName,guiSkin.FindStyle("CarterOne12"));

			// A transparent button over the flag and the name. whichTeamSelected and the flash
			// restart even when selectTeam rejects the click as a double hit.
			if( GUI.Button (new Rect(startPointX+3*gameGlobals.gScreenSize+from*117*gameGlobals.gScreenSize,startPointY + teamButtonSizeY+teamButtonSizeX*top+-1*gameGlobals.gScreenSize,105*gameGlobals.gScreenSize, 26*gameGlobals.gScreenSize),string.Empty,guiSkin.FindStyle("CarterBut16")) ) 
			{
				selectTeam(i);

				whichTeamSelected = i;
				whichTeamSelectedStartTime = Time.time;
			}

			// if the team is selected.
			if( whichTeamSelected == i )
			{
				// For 0.3 s after a click, a wider 40x26 flag is drawn over the row's normal flag.
				if( (Time.time - whichTeamSelectedStartTime) < 0.3f )
				{
					GUI.DrawTexture(new Rect(startPointX-1*gameGlobals.gScreenSize+from*117*gameGlobals.gScreenSize,startPointY - 1 * gameGlobals.gScreenSize+teamButtonSizeY+teamButtonSizeX*top,40*gameGlobals.gScreenSize, 26*gameGlobals.gScreenSize),gameGlobals.smallFlagtextures[whichTeamSelected]);
				}
			}
		}
		
		// back button
		if( GUI.Button(new Rect(12*gameGlobals.gScreenSize, Screen.height-66*gameGlobals.gScreenSize,64*gameGlobals.gScreenSize,64*gameGlobals.gScreenSize),string.Empty,guiSkin.FindStyle("prev_button"))) {
			Application.LoadLevel("StartMenu");
		}
		
		// next button
		if( isAppLoadAnotherLevel )
		{
			if( GUI.Button(new Rect(133*gameGlobals.gScreenSize,Screen.height-66*gameGlobals.gScreenSize,64*gameGlobals.gScreenSize,64*gameGlobals.gScreenSize),string.Empty,guiSkin.FindStyle("forward_but"))) {
				// In cup mode appLoadWhichLevel holds "briefing" from selectTeam; a quick match
				// goes on to the cup picker in the same scene.
				if( gameGlobals.gGameType == 1 ) {
					Application.LoadLevel(appLoadWhichLevel);
				} else {
					isToSelectGameType = true;
				}

			}
		}
	}
	
	// select team
	private void selectTeam(int id)
	{
		// there might be double touch. Therefore we want to disable it.
		if (Time.time - lastSelectTime < 0.5f) {
			// is this a double hit?
			return;
		}
		// Only accepted clicks restart the 0.5 s window. A click at 10.0 s is accepted, one at
		// 10.3 s is ignored, and one at 10.6 s is accepted.
		lastSelectTime = Time.time;

		// if team id is selected for my team
		if(selectTeamStatus == 1)
		{
			chooseMyTeamOrOpponentTeam = "opponent team";
			
			selectTeamStatus = 2;
			// The status moves to 2 in every game type, but the opponent branch below needs
			// gGameType 0, so in cup mode later clicks change nothing.
			gameGlobals.gMyTeamId = id;

			// if the game mode is cup, load the briefing level directly
			if( gameGlobals.gGameType == 1)
			{
				chooseMyTeamOrOpponentTeam = "your team";

				// The cup is reset and fixed to beginners with the ball in front, the chosen team
				// is stored as the cup team, and the next button is raised without any opponent
				// pick.
				gameGlobals.resetALLChampData();
				gameGlobals.gQuickMatchType = 0; // beginners
				gameGlobals.gIsToKeepBallInFront = true;

				gameGlobals.gMyPreviousChampTeamId = gameGlobals.gMyTeamId;

				appLoadLevel("briefing");
			}
		}
		// if team id is selected for opposite team
		else if(selectTeamStatus == 2 && gameGlobals.gGameType == 0 && gameGlobals.gMyTeamId != id )
		{
			// Accepted only in quick match mode and only for a team other than the player's own;
			// clicking the player's team again is ignored.
			gameGlobals.gOppTeamId = id;

			appLoadLevel("briefing");
		}
	}
}
