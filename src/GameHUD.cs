/*
 * Draws the in-match heads-up display with Unity's immediate-mode GUI and owns the pause state
 * that its buttons drive. Start looks up the scene's logic, globals, replay, camera, ads, store
 * and score-overlay objects, picks a GUI skin from the screen scale and resumes play. OnGUI then
 * redraws everything each call from flags held on GameGlobals and GameLogicControl: it always
 * paints the top score bar, then hands off to normalGUI, the store dialog or replayGUI. pauseGame
 * and resumeGame are the only methods here that change Time.timeScale, and they keep gGamePaused
 * and ad visibility in step with it.
 */
using UnityEngine;

public class GameHUD : MonoBehaviour
{
	public GUISkin guiSkin;
	
	public Texture2D textureGamePopup;
	public Texture2D textureHelp;
	public Texture2D textureReplay;
	public Texture2D textureReplayAlert;
	
	/// <summary>
	/// Reference time for the blinking REPLAY caption in replayGUI. That method compares it with
	/// Time.realtimeSinceStartup, so the blink keeps running while Time.timeScale is 0.
	/// </summary>
	public float lastAlertPlayedTime;
	
	
	private GameLogicControl gameLogicControl;
	private GameGlobals gameGlobals;
	private GameReplayController gameReplayController;
	
	private float lastUpdateTime;
	
	public string myJeepScore = string.Empty;
	public string opp1Score = string.Empty;
	public string opp2Score = string.Empty;
	public string opp3Score = string.Empty;
	
	public Font counterFont;
	
	public Texture2D textureGameBackGround;
	
	/// <summary>
	/// Drawn verbatim in the top bar. This class only reads it, so whatever writes it decides the
	/// format.
	/// </summary>
	public string gameTime = "0:00";
	
	/// <summary>
	/// Frame-rate sampler state for updateFrameRate. accum sums per-frame rates, frames counts
	/// samples, and timeleft counts down to the next refresh, which comes every updateInterval
	/// seconds.
	/// </summary>
	private string frameRateText = "eeee";
	private float updateInterval = 0.5F;
	private float accum; 
	private float frames ;     
	private float timeleft;    
	
	public JCarPlayer myCarPlayer;
	
	public Texture2D ballIsLeft;
	public Texture2D ballIsRight;
	
	private JCarCameraController jCarCameraController;
	private AdsUtil adsUtil;	
	
	/// <summary>
	/// Speed indicator. Start sizes it and anchors it to the top-left corner using the screen
	/// scale.
	/// </summary>
	public GUITexture speedArrow;
	
	public Texture2D textureSettingsBack;
	public Texture2D disabledTexture;
	
	public Texture2D textureInfoBack;
	
	private GameScoreOverlayController gameScoreOverlayController;

	private bool _captured = false;	
		
	public int shareType = 0;	
	
	
	private StoreGUI storeGUI;
	
	public Texture2D textureSmashDisabled;
	public Texture2D textureNitroDisabled;
	
	/// <summary>
	/// Extra vertical offset, in unscaled pixels, added to the top-bar labels and flags. Start
	/// overrides this initial 18 with 0 when isFullVersion is set and 20 otherwise. The bar
	/// background drawn first in OnGUI is not shifted.
	/// </summary>
	private int adsYDelta = 18;
	
	void Update()
	{
	}
	
	
	/// <summary>
	/// Each call adds the instantaneous rate timeScale/deltaTime; once timeleft runs out, the
	/// average is written as text and the sampler resets. Example: 30 frames at deltaTime 1/60 and
	/// timeScale 1 give accum 1800 and frames 30, so the text becomes "60". Because timeleft starts
	/// at 0, the first call publishes a one-frame sample at once.
	/// </summary>
	void updateFrameRate()
	{
		timeleft -= Time.deltaTime;
        accum += Time.timeScale/Time.deltaTime;
        ++frames;
     
        if( timeleft <= 0.0 )
        {
            frameRateText = "" + (accum/frames);
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0F;
        }
		
	}
	
	
	
	/// <summary>
	/// Call order matters. Every lookup must finish before gameGlobals is read, the skin must be
	/// chosen before it is copied to the score overlay, and resumeGame needs adsUtil already found.
	/// </summary>
	void Start()
	{
		lastAlertPlayedTime = Time.time;
		
		gameLogicControl = (GameLogicControl) FindObjectOfType ( typeof ( GameLogicControl ) );
		gameGlobals = (GameGlobals) FindObjectOfType ( typeof ( GameGlobals ) );
		gameReplayController = (GameReplayController) FindObjectOfType(typeof(GameReplayController));
		
		jCarCameraController = (JCarCameraController) FindObjectOfType ( typeof ( JCarCameraController ) );
		gameScoreOverlayController = (GameScoreOverlayController) FindObjectOfType ( typeof ( GameScoreOverlayController ) );	
		adsUtil = (AdsUtil) FindObjectOfType ( typeof ( AdsUtil  ) );
		storeGUI = (StoreGUI) FindObjectOfType ( typeof ( StoreGUI  ) );
		
		
		
		if (gameGlobals.isFullVersion == true)
		{
			adsYDelta = 0;
		}
		else
		{
			adsYDelta = 20;
		}
		
		
		// Each screen-scale constant maps to a skin asset under Resources. 6X and 8X reuse the 4X
		// skin, and an unlisted scale keeps whatever skin was assigned in the inspector.
		if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_1X)
		{
			guiSkin = (GUISkin) Resources.Load("500Skin1X", typeof(GUISkin));
		}
		else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_1_5X)
		{
			guiSkin = (GUISkin) Resources.Load("500Skin1_5X", typeof(GUISkin));
		}
		else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_2X)
		{
			guiSkin = (GUISkin) Resources.Load("500Skin2X", typeof(GUISkin));
		}
		else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_3X)
		{
			guiSkin = (GUISkin) Resources.Load("500Skin3X", typeof(GUISkin));
		}
		else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_4X)
		{
			guiSkin = (GUISkin) Resources.Load("500Skin4X", typeof(GUISkin));
		}
		else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_6X)
		{
			guiSkin = (GUISkin) Resources.Load("500Skin4X", typeof(GUISkin));
		}
		else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_8X)
		{
			guiSkin = (GUISkin) Resources.Load("500Skin4X", typeof(GUISkin));
		}
		
		// Hands over the chosen skin so the score overlay draws with the same scale-specific
		// styles.
		gameScoreOverlayController.guiSkin = guiSkin;
		
		// Starts the match unpaused: Time.timeScale becomes 1, the exit, help and pause flags are
		// cleared, and ads are shown.
		resumeGame();
		

		// Gives the arrow's bottom edge in viewport units, one arrow height (96 scaled pixels)
		// below the top of the screen. Example: a 960-pixel screen at scale 2 gives 960/192 = 5,
		// so y = 1 - 1/5 = 0.8.
		float speedArrowY = 1f-(1f/(Screen.height/(96*gameGlobals.gScreenSize)));
		
		// pixelInset is measured in pixels from the transform position. A 96-scaled-pixel-tall
		// inset placed at y 0.8 of 960 (768) therefore reaches exactly 960, the top edge.
		speedArrow.pixelInset = new Rect(0, 0, 48*gameGlobals.gScreenSize, 96*gameGlobals.gScreenSize);
		speedArrow.transform.position = new Vector3(0, speedArrowY, 0);



		
		
		// gGameHelp was already cleared by resumeGame; the credits panel flag is cleared only
		// here.
		gameGlobals.gGameInfoOn = false;
		gameGlobals.gGameHelp = false;
		
		
	}

	/// <summary>
	/// OnGUI runs for every layout and input event and keeps running when Time.timeScale is 0,
	/// which is what keeps the pause, exit and settings menus usable while play is frozen. Each
	/// rect is laid out at 1x and multiplied by gScreenSize.
	/// </summary>
	void OnGUI()
	{
		
		// Every FindStyle lookup below resolves against this scale-specific skin.
		GUI.skin = guiSkin;


		
		// The bar is 256 scaled pixels wide with its left edge 130 left of centre. The labels
		// drawn over it add adsYDelta, but the bar itself does not.
		GUI.DrawTexture(new Rect(Screen.width/2-130*gameGlobals.gScreenSize, 4*gameGlobals.gScreenSize, 256*gameGlobals.gScreenSize,45*gameGlobals.gScreenSize), textureGameBackGround);
		
		GUI.Label(new Rect(Screen.width/2+4*gameGlobals.gScreenSize, 4*gameGlobals.gScreenSize+adsYDelta, 100*gameGlobals.gScreenSize, 30*gameGlobals.gScreenSize), gameTime, guiSkin.FindStyle("CarterOne32"));

		// Round tag beside the clock. Rounds outside 1 to 3 show nothing, and "golden" starts 3
		// scaled pixels further left than the other two.
		if(gameLogicControl.gameRound == 1)
		{
			GUI.Label(new Rect(Screen.width/2+50*gameGlobals.gScreenSize, 4*gameGlobals.gScreenSize+adsYDelta, 100*gameGlobals.gScreenSize, 30*gameGlobals.gScreenSize), "1st", guiSkin.FindStyle("CarterOne32"));
		}
		else if(gameLogicControl.gameRound == 2)
		{
			GUI.Label(new Rect(Screen.width/2+50*gameGlobals.gScreenSize, 4*gameGlobals.gScreenSize+adsYDelta, 100*gameGlobals.gScreenSize, 30*gameGlobals.gScreenSize), "2nd", guiSkin.FindStyle("CarterOne32"));
		}
		else if(gameLogicControl.gameRound == 3)
		{
			GUI.Label(new Rect(Screen.width/2+47*gameGlobals.gScreenSize, 4*gameGlobals.gScreenSize+adsYDelta, 100*gameGlobals.gScreenSize, 30*gameGlobals.gScreenSize), "golden", guiSkin.FindStyle("CarterOne32"));
		}		
		
		// The score reads own goals, then the opponent's. The flags on either side are indexed by
		// team id in smallFlagtextures, so an id past the array's end throws on every OnGUI call.
		GUI.Label(new Rect(Screen.width/2-97*gameGlobals.gScreenSize, 4*gameGlobals.gScreenSize+adsYDelta, 100*gameGlobals.gScreenSize, 30*gameGlobals.gScreenSize), gameGlobals.myMatchGoalScore + " - " + gameGlobals.opponentMatchGoalScore, guiSkin.FindStyle("CarterOne32"));
		GUI.DrawTexture(new Rect(Screen.width/2-110*gameGlobals.gScreenSize, 8*gameGlobals.gScreenSize+adsYDelta, 34*gameGlobals.gScreenSize,24*gameGlobals.gScreenSize), gameGlobals.smallFlagtextures[gameGlobals.gMyTeamId]);
		GUI.DrawTexture(new Rect(Screen.width/2-20*gameGlobals.gScreenSize, 8*gameGlobals.gScreenSize+adsYDelta, 34*gameGlobals.gScreenSize,24*gameGlobals.gScreenSize), gameGlobals.smallFlagtextures[gameGlobals.gOppTeamId]);
		
		
		// gQuickMatchType values 0 to 3 name the cup. Any other value leaves cupName empty, and
		// the label then starts with " - crash score:".
		string cupName = string.Empty;
		
		if(gameGlobals.gQuickMatchType == 0)
		{
			cupName = "beginners cup";
		}
		else if(gameGlobals.gQuickMatchType == 1)
		{
			cupName = "magneto cup";
		}
		else if(gameGlobals.gQuickMatchType == 2)
		{
			cupName = "real cup";
		}
		else if(gameGlobals.gQuickMatchType == 3)
		{
			cupName = "fantasy cup";
		}
		
		GUI.Label(new Rect(Screen.width/2-100*gameGlobals.gScreenSize, 25*gameGlobals.gScreenSize+adsYDelta, 100*gameGlobals.gScreenSize, 30*gameGlobals.gScreenSize), cupName + " - crash score: " + gameGlobals.gCollisionScore, guiSkin.FindStyle("CarterBut16"));
		

		
		// While a previous replay plays, only replayGUI draws below the bar. Otherwise an open
		// store dialog replaces normalGUI entirely, hiding the in-match buttons, pause included,
		// until the store closes.
		if(gameReplayController.previousReplayStatus != GameReplayController.REPLAY_STATUS_PREVIOUSREPLAY)
		{
			
			if(storeGUI.isStoreDialogOpen == false)
			{
				normalGUI();
			}
			else
			{
				// The same centred 320 by 240 popup backdrop used by every other card sits behind
				// the store dialog.
				GUI.DrawTexture(new Rect(Screen.width/2-160*gameGlobals.gScreenSize,Screen.height/2-120*gameGlobals.gScreenSize, 320*gameGlobals.gScreenSize, 240*gameGlobals.gScreenSize), textureGamePopup);	
			
				storeGUI.storeGUI();
			}
			
			
		}
		else
		{
			replayGUI();
		}
	}

	
	/// <summary>
	/// Layers are painted in order: action buttons, status popups, exit menu, pause popup, pause
	/// and camera buttons or the match summary, the off-screen ball arrow, then the settings
	/// corner. Later layers draw over earlier ones, and overlapping conditions can stack several
	/// popups in one frame.
	/// </summary>
	private void normalGUI()
	{
		// The shoot button appears while the match runs in keep-ball-in-front mode. Unlike smash
		// and nitro, its press is not ignored while paused.
		if(gameLogicControl.gMatchFinished == false && gameGlobals.gIsToKeepBallInFront)	
		{
			if(GUI.Button(new Rect(Screen.width-110*gameGlobals.gScreenSize, Screen.height-110*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("but_shoot")))
			{
				myCarPlayer.shootBallMine();		
			}			
			
		}
		

		// The smash and nitro power-ups exist only in the fantasy cup (type 3).
		if(gameLogicControl.gMatchFinished == false && gameGlobals.gQuickMatchType == 3 )	
		{	
			
			// While stock remains, the button fires but ignores presses during a pause. At zero it
			// swaps to the disabled style, and pressing it pauses play before opening the store,
			// so the match is frozen while buying.
			if(gameGlobals.gSmashCount > 0)
			{
				if(GUI.Button(new Rect(Screen.width-85*gameGlobals.gScreenSize, Screen.height-195*gameGlobals.gScreenSize, 75*gameGlobals.gScreenSize, 75*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("but_smash")))
				{
					
					if(gameGlobals.gGamePaused == false)
					{
						myCarPlayer.superShootBallMine();
					}
				}
			}
			else
			{
				if(GUI.Button(new Rect(Screen.width-85*gameGlobals.gScreenSize, Screen.height-195*gameGlobals.gScreenSize, 75*gameGlobals.gScreenSize, 75*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("butSmashDisabled")))
				{
					pauseGame();
					
					storeGUI.openStoreDialog();
				}				
			}

			
			// The count label overlaps the smash button's lower right corner and reads "x0" when
			// the button is disabled.
			GUI.Label(new Rect(Screen.width-55*gameGlobals.gScreenSize, Screen.height-175*gameGlobals.gScreenSize, 75*gameGlobals.gScreenSize, 75*gameGlobals.gScreenSize), "x" + gameGlobals.gSmashCount, guiSkin.FindStyle("CarterBut16"));
			
			
			// Nitro mirrors the smash logic, placed left of the shoot button.
			if(gameGlobals.gNitroCount > 0)
			{
				if(GUI.Button(new Rect(Screen.width-200*gameGlobals.gScreenSize, Screen.height-85*gameGlobals.gScreenSize, 75*gameGlobals.gScreenSize, 75*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("but_nitro")))
				{
					if(gameGlobals.gGamePaused == false)
					{
						myCarPlayer.nitro();
						
					}
				}
			}
			else
			{
				if(GUI.Button(new Rect(Screen.width-200*gameGlobals.gScreenSize, Screen.height-85*gameGlobals.gScreenSize, 75*gameGlobals.gScreenSize, 75*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("butNitroDisabled")))
				{
					pauseGame();
					
					storeGUI.openStoreDialog();
				}					
			}
			

			GUI.Label(new Rect(Screen.width-170*gameGlobals.gScreenSize, Screen.height-65*gameGlobals.gScreenSize, 75*gameGlobals.gScreenSize, 75*gameGlobals.gScreenSize), "x" + gameGlobals.gNitroCount, guiSkin.FindStyle("CarterBut16"));
			
				
		}

		// Status cards appear only while no exit menu, settings panel or pause is active. Start,
		// end-of-round and goal cards are checked independently, so more than one can draw over
		// the other.
		if( gameGlobals.gGameExit == false && gameGlobals.gGameHelp == false && gameGlobals.gGamePaused == false )
		{
			if (gameLogicControl.gameStatus == GameLogicControl.GAME_STARTING)
			{
				GUI.DrawTexture(new Rect(Screen.width/2-160*gameGlobals.gScreenSize,Screen.height/2-120*gameGlobals.gScreenSize, 320*gameGlobals.gScreenSize, 240*gameGlobals.gScreenSize), textureGamePopup);	
				
				if(gameLogicControl.gameRound == 1)
				{
					GUI.Label(new Rect(Screen.width/2-50*gameGlobals.gScreenSize, Screen.height/2-120*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize), "1st Half", guiSkin.FindStyle("CarterOne32"));
				}
				else if(gameLogicControl.gameRound == 2)
				{
					GUI.Label(new Rect(Screen.width/2-50*gameGlobals.gScreenSize, Screen.height/2-120*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize), "2nd Half", guiSkin.FindStyle("CarterOne32"));
				}
				else if(gameLogicControl.gameRound == 3)
				{
					GUI.Label(new Rect(Screen.width/2-50*gameGlobals.gScreenSize, Screen.height/2-120*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize), "Golden Goal", guiSkin.FindStyle("CarterOne32"));
				}
				
				
				// Team names are looked up by id in gTeamList, own team above "Vs" and opponent
				// below.
				GUI.Label(new Rect(Screen.width/2-150*gameGlobals.gScreenSize, Screen.height/2-60*gameGlobals.gScreenSize, 300*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize), gameGlobals.gTeamList[gameGlobals.gMyTeamId].longName, guiSkin.FindStyle("CarterOne28"));
				GUI.Label(new Rect(Screen.width/2-50*gameGlobals.gScreenSize, Screen.height/2-55*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize), "Vs", guiSkin.FindStyle("CarterOne32"));
				GUI.Label(new Rect(Screen.width/2-150*gameGlobals.gScreenSize, Screen.height/2+6*gameGlobals.gScreenSize, 300*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize), gameGlobals.gTeamList[gameGlobals.gOppTeamId].longName, guiSkin.FindStyle("CarterOne28"));
			}
			
			
			// The end-of-round card shows only while the round number is still within
			// maxGameRound.
			if (gameLogicControl.gameStatus == GameLogicControl.GAME_FINISHED && gameLogicControl.gameRound <= gameLogicControl.maxGameRound)
			{
				GUI.DrawTexture(new Rect(Screen.width/2-160*gameGlobals.gScreenSize,Screen.height/2-120*gameGlobals.gScreenSize, 320*gameGlobals.gScreenSize, 240*gameGlobals.gScreenSize), textureGamePopup);	

				if(gameLogicControl.gameRound == 1)
				{
					GUI.Label(new Rect(Screen.width/2-50*gameGlobals.gScreenSize, Screen.height/2-120*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize), "End of 1st Half", guiSkin.FindStyle("CarterOne32"));
				}
				else if(gameLogicControl.gameRound == 2)
				{
					GUI.Label(new Rect(Screen.width/2-50*gameGlobals.gScreenSize, Screen.height/2-120*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize), "End of 2nd Half", guiSkin.FindStyle("CarterOne32"));
				}
				else if(gameLogicControl.gameRound == 3)
				{
					GUI.Label(new Rect(Screen.width/2-50*gameGlobals.gScreenSize, Screen.height/2-120*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize), "End of Golden Goal", guiSkin.FindStyle("CarterOne32"));
				}
				
				// The score is split into three labels at fixed offsets from centre: own goals at
				// -224, the dash at -148 and opponent goals at -76 scaled pixels. Moving one means
				// moving all three.
				GUI.Label(new Rect(Screen.width/2-224*gameGlobals.gScreenSize, Screen.height/2-50*gameGlobals.gScreenSize, 300*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize), "" + gameGlobals.myMatchGoalScore, guiSkin.FindStyle("CarterOne56"));
				GUI.Label(new Rect(Screen.width/2-148*gameGlobals.gScreenSize, Screen.height/2-50*gameGlobals.gScreenSize, 300*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize), "-", guiSkin.FindStyle("CarterOne56"));
				GUI.Label(new Rect(Screen.width/2-76*gameGlobals.gScreenSize, Screen.height/2-50*gameGlobals.gScreenSize, 300*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize), "" + gameGlobals.opponentMatchGoalScore, guiSkin.FindStyle("CarterOne56"));
				
				GUI.Label(new Rect(Screen.width/2-175*gameGlobals.gScreenSize, Screen.height/2+10*gameGlobals.gScreenSize, 200*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize), gameGlobals.gTeamList[gameGlobals.gMyTeamId].longName, guiSkin.FindStyle("CarterOne32"));
				GUI.Label(new Rect(Screen.width/2-23*gameGlobals.gScreenSize, Screen.height/2+10*gameGlobals.gScreenSize, 200*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize), gameGlobals.gTeamList[gameGlobals.gOppTeamId].longName, guiSkin.FindStyle("CarterOne32"));
				
			}
			
			// The goal card needs both a scored goal and isToDriveCar. It names whichever team
			// isMyTeamScoredGoal points to.
			if(gameLogicControl.isGoalScored == true && gameLogicControl.isToDriveCar)
			{
				GUI.DrawTexture(new Rect(Screen.width/2-160*gameGlobals.gScreenSize,Screen.height/2-120*gameGlobals.gScreenSize, 320*gameGlobals.gScreenSize, 240*gameGlobals.gScreenSize), textureGamePopup);	
				
				GUI.Label(new Rect(Screen.width/2-80*gameGlobals.gScreenSize, Screen.height/2-80*gameGlobals.gScreenSize, 160*gameGlobals.gScreenSize, 160*gameGlobals.gScreenSize), "GOAL", guiSkin.FindStyle("CarterOne56"));
				
				if(gameLogicControl.isMyTeamScoredGoal)
				{
					GUI.Label(new Rect(Screen.width/2-150*gameGlobals.gScreenSize, Screen.height/2+20*gameGlobals.gScreenSize, 300*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize), gameGlobals.gTeamList[gameGlobals.gMyTeamId].longName, guiSkin.FindStyle("CarterOne48"));
				}
				else
				{
					GUI.Label(new Rect(Screen.width/2-150*gameGlobals.gScreenSize, Screen.height/2+20*gameGlobals.gScreenSize, 300*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize), gameGlobals.gTeamList[gameGlobals.gOppTeamId].longName, guiSkin.FindStyle("CarterOne48"));
				}
				
				// Bonus lines appear only in the fantasy cup and only for a positive bonus,
				// stacked 17 scaled pixels apart.
				if(gameGlobals.gQuickMatchType == 3 )	
				{
					if(gameGlobals.gSmashBonus > 0)
					{
						GUI.Label(new Rect(Screen.width/2-150*gameGlobals.gScreenSize, Screen.height/2+55*gameGlobals.gScreenSize, 300*gameGlobals.gScreenSize, 20*gameGlobals.gScreenSize), "+" + gameGlobals.gSmashBonus + " smash bonus", guiSkin.FindStyle("CarterOne16"));
					}
				
					if(gameGlobals.gNitroBonus > 0)
					{
						GUI.Label(new Rect(Screen.width/2-150*gameGlobals.gScreenSize, Screen.height/2+72*gameGlobals.gScreenSize, 300*gameGlobals.gScreenSize, 20*gameGlobals.gScreenSize), "+" + gameGlobals.gNitroBonus + " nitro bonus", guiSkin.FindStyle("CarterOne16"));
					}
				}
			}		
		}

		
		// This menu is reached through the pause button, which also pauses play, so the game stays
		// frozen behind it. In the fantasy cup, three 64-wide buttons at -114, -32 and +50 from
		// centre leave 18-pixel gaps and sit symmetric about the middle.
		if(gameGlobals.gGameExit == true)
		{
			GUI.DrawTexture(new Rect(Screen.width/2-160*gameGlobals.gScreenSize,Screen.height/2-120*gameGlobals.gScreenSize, 320*gameGlobals.gScreenSize, 240*gameGlobals.gScreenSize), textureGamePopup);	
						
			GUI.Label(new Rect(Screen.width/2-80*gameGlobals.gScreenSize, Screen.height/2-90*gameGlobals.gScreenSize, 160*gameGlobals.gScreenSize, 160*gameGlobals.gScreenSize), "RESUME ?", guiSkin.FindStyle("CarterOne28"));
			
			
			if(gameGlobals.gQuickMatchType == 3 )	
			{
	
				if(GUI.Button(new Rect(Screen.width/2-(32+32+50)*gameGlobals.gScreenSize, Screen.height/2-42*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("exit")))
				{
					
					// Ads are hidden before StartMenu is requested. The load does not interrupt
					// this method, so shutVolume still runs afterwards.
					adsUtil.hideAds();
					
					Application.LoadLevel("StartMenu");
					shutVolume();					
				}					
				
				
				
				if(GUI.Button(new Rect(Screen.width/2-32*gameGlobals.gScreenSize, Screen.height/2-42*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("butStore")))
				{
					
					// Opening the store leaves the game paused and gGameExit set. The store branch
					// in OnGUI then hides this menu until the dialog closes.
					storeGUI.openStoreDialog();
				}				
				
				if(GUI.Button(new Rect(Screen.width/2+50*gameGlobals.gScreenSize, Screen.height/2-42*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("quickmatch")))
				{
					
					// resumeGame clears gGameExit, which closes this menu on the next OnGUI pass.
					resumeGame();
				}
				
				
						
				
				if(GUI.Button(new Rect(Screen.width/2-60*gameGlobals.gScreenSize, Screen.height/2+32*gameGlobals.gScreenSize, 128*gameGlobals.gScreenSize, 48*gameGlobals.gScreenSize), "MORE GAMES" , guiSkin.FindStyle("rectOrangeButton")))
				{
					// Opens an external store search page; the game stays paused behind it.
					Application.OpenURL("market://search?q=pub:examplestudiogames");					
				}					
			}
			else
			{
				// Outside the fantasy cup there is no store button, so only exit and resume sit on
				// the icon row.
				if(GUI.Button(new Rect(Screen.width/2-(32+32+20)*gameGlobals.gScreenSize, Screen.height/2-42*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("exit")))
				{
					
					adsUtil.hideAds();
					
					Application.LoadLevel("StartMenu");
					shutVolume();					
				}					
				
				
				if(GUI.Button(new Rect(Screen.width/2+30*gameGlobals.gScreenSize, Screen.height/2-42*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("quickmatch")))
				{
					
					resumeGame();
				}
					
						
				
				if(GUI.Button(new Rect(Screen.width/2-60*gameGlobals.gScreenSize, Screen.height/2+32*gameGlobals.gScreenSize, 128*gameGlobals.gScreenSize, 48*gameGlobals.gScreenSize), "MORE GAMES" , guiSkin.FindStyle("rectOrangeButton")))
				{
					Application.OpenURL("market://search?q=pub:examplestudiogames");					
				}					
			}
			
		}
		
		// This popup appears when play was paused by something other than the pause button, such
		// as a disabled power-up button. The pause button sets gGameExit, and opening settings
		// sets gGameHelp; either one suppresses this popup.
		if(gameGlobals.gGameExit == false && gameGlobals.gGameHelp == false && gameGlobals.gGamePaused == true)
		{
			GUI.DrawTexture(new Rect(Screen.width/2-160*gameGlobals.gScreenSize,Screen.height/2-120*gameGlobals.gScreenSize, 320*gameGlobals.gScreenSize, 240*gameGlobals.gScreenSize), textureGamePopup);	
						
			GUI.Label(new Rect(Screen.width/2-80*gameGlobals.gScreenSize, Screen.height/2-50*gameGlobals.gScreenSize, 160*gameGlobals.gScreenSize, 160*gameGlobals.gScreenSize), "GAME PAUSED", guiSkin.FindStyle("CarterOne28"));
			
			if(GUI.Button(new Rect(Screen.width/2-32*gameGlobals.gScreenSize, Screen.height/2+20*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("forward_but")))
			{
				resumeGame();
			}
						
		}
		
		
		// The Jump and esc buttons resume from any pause, including the exit menu. Both input
		// names must be defined in the project's Input Manager for GetButton to accept them.
		if(gameGlobals.gGamePaused == true)
		{
			if(Input.GetButton("Jump") || Input.GetButton("esc"))
			{
				resumeGame();
			}
		}
		
		
		// The pause and camera buttons exist only during the match; once it finishes, the summary
		// card takes their place.
		if(gameLogicControl.gMatchFinished == false)
		{
			// Width and x scale with the screen, but y is a fixed 12 pixels. Pressing it opens the
			// exit menu, not the plain pause popup, because it sets gGameExit before pausing.
			if(GUI.Button(new Rect(Screen.width-(64+8)*gameGlobals.gScreenSize, 12, 64*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("yuvarlakpause")))
			{
				gameGlobals.gGameExit = true;
				gameGlobals.gGameHelp = false;
				
				pauseGame();
			}			
			
			// Switches between the chase camera and the cockpit view.
			if(gameGlobals.gGamePaused == false && GUI.Button(new Rect(Screen.width-(2*64+16)*gameGlobals.gScreenSize, 12, 64*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("camera_but")))
			{
				jCarCameraController.changeCamera();
			}
		}
		else
		{
			// The final summary shows the cup title, the three factors crash score, goal
			// coefficient and difficulty coefficient, and gTotalScore, all read from gameGlobals
			// as they stand.
			GUI.DrawTexture(new Rect(Screen.width/2-160*gameGlobals.gScreenSize,Screen.height/2-120*gameGlobals.gScreenSize, 320*gameGlobals.gScreenSize, 240*gameGlobals.gScreenSize), textureGamePopup);	
			
			if(gameGlobals.gQuickMatchType == 0)
			{
				GUI.Label(new Rect(Screen.width/2-80*gameGlobals.gScreenSize, Screen.height/2-97*gameGlobals.gScreenSize, 160*gameGlobals.gScreenSize, 40*gameGlobals.gScreenSize), "BEGINNERS CUP", guiSkin.FindStyle("CarterOne28"));
			}
			else if(gameGlobals.gQuickMatchType == 1)
			{
				GUI.Label(new Rect(Screen.width/2-80*gameGlobals.gScreenSize, Screen.height/2-97*gameGlobals.gScreenSize, 160*gameGlobals.gScreenSize, 40*gameGlobals.gScreenSize), "MAGNETO CUP", guiSkin.FindStyle("CarterOne28"));
			}
			else if(gameGlobals.gQuickMatchType == 2)
			{
				GUI.Label(new Rect(Screen.width/2-80*gameGlobals.gScreenSize, Screen.height/2-97*gameGlobals.gScreenSize, 160*gameGlobals.gScreenSize, 40*gameGlobals.gScreenSize), "REAL CUP", guiSkin.FindStyle("CarterOne28"));
			}
			else if(gameGlobals.gQuickMatchType == 3)
			{
				GUI.Label(new Rect(Screen.width/2-80*gameGlobals.gScreenSize, Screen.height/2-97*gameGlobals.gScreenSize, 160*gameGlobals.gScreenSize, 40*gameGlobals.gScreenSize), "FANTASY CUP", guiSkin.FindStyle("CarterOne28"));
			}
			
			GUI.Label(new Rect(Screen.width/2-160*gameGlobals.gScreenSize, Screen.height/2-62*gameGlobals.gScreenSize, 160*gameGlobals.gScreenSize, 40*gameGlobals.gScreenSize), "A-crash score:", guiSkin.FindStyle("CarterOne32_right"));
			GUI.Label(new Rect(Screen.width/2-160*gameGlobals.gScreenSize, Screen.height/2-42*gameGlobals.gScreenSize, 160*gameGlobals.gScreenSize, 40*gameGlobals.gScreenSize), "B-goal diff:", guiSkin.FindStyle("CarterOne32_right"));
			GUI.Label(new Rect(Screen.width/2-160*gameGlobals.gScreenSize, Screen.height/2-22*gameGlobals.gScreenSize, 160*gameGlobals.gScreenSize, 40*gameGlobals.gScreenSize), "C-rank diff:", guiSkin.FindStyle("CarterOne32_right"));

			GUI.Label(new Rect(Screen.width/2+10*gameGlobals.gScreenSize, Screen.height/2-62*gameGlobals.gScreenSize, 120*gameGlobals.gScreenSize, 40*gameGlobals.gScreenSize), "" + gameGlobals.gCollisionScore, guiSkin.FindStyle("CarterOne32_left"));
			GUI.Label(new Rect(Screen.width/2+10*gameGlobals.gScreenSize, Screen.height/2-42*gameGlobals.gScreenSize, 120*gameGlobals.gScreenSize, 40*gameGlobals.gScreenSize), "" + gameGlobals.currentMatchGoalScoreCoef, guiSkin.FindStyle("CarterOne32_left"));
			GUI.Label(new Rect(Screen.width/2+10*gameGlobals.gScreenSize, Screen.height/2-22*gameGlobals.gScreenSize, 120*gameGlobals.gScreenSize, 40*gameGlobals.gScreenSize), "" + gameGlobals.currentMatchHardDegreeCoef, guiSkin.FindStyle("CarterOne32_left"));
			
			GUI.Label(new Rect(Screen.width/2-80*gameGlobals.gScreenSize, Screen.height/2+6*gameGlobals.gScreenSize, 160*gameGlobals.gScreenSize, 40*gameGlobals.gScreenSize), "TOTAL SCORE: (AxBxC)", guiSkin.FindStyle("CarterOne32"));
			GUI.Label(new Rect(Screen.width/2-80*gameGlobals.gScreenSize, Screen.height/2+31*gameGlobals.gScreenSize, 160*gameGlobals.gScreenSize, 40*gameGlobals.gScreenSize), "" + gameGlobals.gTotalScore, guiSkin.FindStyle("CarterOne28"));

			// The score-saved status text comes from the GameCenterUtil singleton and is re-read
			// on every OnGUI call.
			GUI.Label(new Rect(Screen.width/2+20*gameGlobals.gScreenSize, Screen.height/2+61*gameGlobals.gScreenSize, 160*gameGlobals.gScreenSize, 40*gameGlobals.gScreenSize), GameCenterUtil.getInstance().getScoreSavedMessage(), guiSkin.FindStyle("CarterOne16"));
			
			if(GUI.Button(new Rect(Screen.width-(64+14)*gameGlobals.gScreenSize, Screen.height-(64+14)*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("forward_but")))
			{
				
				// A championship match goes on to its result screen.
				Application.LoadLevel(gameGlobals.gGameType == 1 ? "champmatchfinished" : "StartMenu");
			}
			
				
		}
		
		// ballScreenOutLeftRight value 1 draws the right-edge arrow and 2 the left-edge arrow; any
		// other value draws nothing.
		if(myCarPlayer.ballScreenOutLeftRight == 1)
		{
			GUI.DrawTexture(new Rect(Screen.width-85*gameGlobals.gScreenSize, Screen.height/2-40*gameGlobals.gScreenSize, 40*gameGlobals.gScreenSize, 80*gameGlobals.gScreenSize), ballIsRight);
		}
		else if(myCarPlayer.ballScreenOutLeftRight == 2)
		{
			GUI.DrawTexture(new Rect(32*gameGlobals.gScreenSize, Screen.height/2-40*gameGlobals.gScreenSize, 40*gameGlobals.gScreenSize, 80*gameGlobals.gScreenSize), ballIsLeft);
		}
		
		
		// The settings corner exists only while paused, so it is available from both the exit menu
		// and the pause popup.
		if(gameGlobals.gGamePaused == true)
		{


			if(gameGlobals.gGameInfoOn == true)
			{
				GUI.DrawTexture(new Rect(50*gameGlobals.gScreenSize, Screen.height-60*gameGlobals.gScreenSize, 256*gameGlobals.gScreenSize, 48*gameGlobals.gScreenSize), textureInfoBack);	
				GUI.Label(new Rect(130*gameGlobals.gScreenSize, Screen.height-61*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize, 27*gameGlobals.gScreenSize), "developed by", guiSkin.FindStyle("CarterOne16"));
				GUI.Label(new Rect(130*gameGlobals.gScreenSize, Screen.height-50*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize, 27*gameGlobals.gScreenSize), "jordan sample", guiSkin.FindStyle("CarterOne16"));
				GUI.Label(new Rect(130*gameGlobals.gScreenSize, Screen.height-39*gameGlobals.gScreenSize, 100*gameGlobals.gScreenSize, 27*gameGlobals.gScreenSize), "visit examplestudio.example for more games", guiSkin.FindStyle("CarterOne16"));
			}
			
			if(gameGlobals.gGameHelp == true)
			{
				// Three invisible buttons, stacked 50 scaled pixels apart over the strip texture,
				// toggle sound, music and the credits panel. Each setter receives the negation of
				// the current flag.
				GUI.DrawTexture(new Rect(20*gameGlobals.gScreenSize, Screen.height-222*gameGlobals.gScreenSize, 48*gameGlobals.gScreenSize, 210*gameGlobals.gScreenSize), textureSettingsBack);
				

				if(GUI.Button(new Rect(20*gameGlobals.gScreenSize, Screen.height-214*gameGlobals.gScreenSize, 48*gameGlobals.gScreenSize, 48*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("invisiblebutton")))
				{
					gameGlobals.setSoundPref(!gameGlobals.gGameSoundOn);
					
				}
				
				if(GUI.Button(new Rect(20*gameGlobals.gScreenSize, Screen.height-164*gameGlobals.gScreenSize, 48*gameGlobals.gScreenSize, 48*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("invisiblebutton")))
				{
					gameGlobals.setMusicPref(!gameGlobals.gGameMusicOn);
					

				}

				if(GUI.Button(new Rect(20*gameGlobals.gScreenSize, Screen.height-114*gameGlobals.gScreenSize, 48*gameGlobals.gScreenSize, 48*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("invisiblebutton")))
				{
					gameGlobals.gGameInfoOn = !gameGlobals.gGameInfoOn;
				}


				
				// The disabled overlays are drawn after the buttons so they cover the sound or
				// music slot whenever that option is off.
				if(gameGlobals.gGameSoundOn == false )
				{
					GUI.DrawTexture(new Rect(20*gameGlobals.gScreenSize, Screen.height-214*gameGlobals.gScreenSize, 48*gameGlobals.gScreenSize, 48*gameGlobals.gScreenSize), disabledTexture);	
				}
				
				
				if(gameGlobals.gGameMusicOn == false)
				{
					GUI.DrawTexture(new Rect(20*gameGlobals.gScreenSize, Screen.height-164*gameGlobals.gScreenSize, 48*gameGlobals.gScreenSize, 48*gameGlobals.gScreenSize), disabledTexture);	
				}
				
			}
			
			
			// This button toggles the settings strip and always closes the credits panel. While
			// the strip is open, gGameHelp hides the pause popup and the status cards, since both
			// need it false.
			if(GUI.Button(new Rect(12*gameGlobals.gScreenSize, Screen.height-66*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize, 64*gameGlobals.gScreenSize), string.Empty, guiSkin.FindStyle("settings")))
			{
				
				
				gameGlobals.gGameHelp = !gameGlobals.gGameHelp;
				gameGlobals.gGameInfoOn = false;
			}			
			
		}		
		
		
		
		
	}
	
	
	/// <summary>
	/// "REPLAY" blinks on a one-second cycle of real time. Example: after a reset at 10.0 s, the
	/// caption is hidden until 10.5 s, shown until 11.0 s, and the next call past 11.0 s resets the
	/// cycle.
	/// </summary>
	private void replayGUI()
	{
		GUI.Label(new Rect(Screen.width/2-100*gameGlobals.gScreenSize, 74*gameGlobals.gScreenSize, 200*gameGlobals.gScreenSize, 30*gameGlobals.gScreenSize), "tab screen to skip replay", guiSkin.FindStyle("CarterOne32"));
		
		if(Time.realtimeSinceStartup - lastAlertPlayedTime > 0.5)
		{
			GUI.Label(new Rect(Screen.width/2-100*gameGlobals.gScreenSize, 40*gameGlobals.gScreenSize, 200*gameGlobals.gScreenSize, 30*gameGlobals.gScreenSize), "REPLAY", guiSkin.FindStyle("CarterOne28"));
			
			if(Time.realtimeSinceStartup - lastAlertPlayedTime > 1.0)
			{
				lastAlertPlayedTime = Time.realtimeSinceStartup;
			}
		}	
		
		if(gameGlobals.gGamePaused == true)
		{
			// The resume button appears only if a replay is running while paused. It uses a fixed,
			// unscaled rect and the skin's third custom style, so it needs at least three custom
			// styles.
			if(GUI.Button(new Rect(10, 255, 40, 15), string.Empty, guiSkin.customStyles[2]))
			{
				resumeGame();
			}
		}
		
	}
	
	

	
	/// <summary>
	/// Setting Time.timeScale to 0 freezes scaled time and physics but not OnGUI. gGameExit and
	/// gGameHelp are left alone, so callers set those before or after pausing.
	/// </summary>
	public void pauseGame()
	{
		gameGlobals.gGamePaused = true;
		Time.timeScale = 0;
		
		adsUtil.hideAds();
		
	}
	
	/// <summary>
	/// Clears all three menu flags, so one call closes the exit menu, the settings strip and the
	/// pause popup together. Start also calls it to begin play.
	/// </summary>
	public void resumeGame()
	{
		gameGlobals.gGameExit = false;
		gameGlobals.gGameHelp = false;		
		gameGlobals.gGamePaused = false;
		Time.timeScale = 1;
		shutVolume();
		
		adsUtil.showAds();
	}
	
	private void shutVolume()
	{
	}
	
}
