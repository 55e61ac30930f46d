/*
 * Holds the shared state of a 32-team cup mode in a MonoBehaviour kept across scene loads, along
 * with music, sound, screen-scale and power-up settings. Awake fixes the platform codes and picks
 * a screen scale from the screen height; Start caps frame time, rebuilds the cup from scratch and
 * loads stored preferences and counts. The cup advances by gGameDay: calculateALLMatchScores
 * writes the player's result from myMatchGoalScore and opponentMatchGoalScore, gives every other
 * pending match of that day a random score, and builds the next round's list from the winners.
 * findMyOpponentId, amIEliminated, getIfInFinals and the day-name helpers only read those lists,
 * so what they return depends on which rounds have been built so far.
 */
using UnityEngine;
using System.Collections;

public class GameGlobals : MonoBehaviour {
	
	/// <summary>
	/// Scale multipliers chosen by determineScreenSize; gScreenSize holds one of them.
	/// </summary>
	public static float GAME_SCREEN_SIZE_1X = 1.0f;
	public static float GAME_SCREEN_SIZE_1_5X = 1.5f;
	public static float GAME_SCREEN_SIZE_2X = 2.0f;
	public static float GAME_SCREEN_SIZE_3X = 3.0f;
	public static float GAME_SCREEN_SIZE_4X = 4.0f;
	public static float GAME_SCREEN_SIZE_6X = 6.0f;
	public static float GAME_SCREEN_SIZE_8X = 8.0f;
	public static float GAME_SCREEN_SIZE_12X = 12.0f;
	
	/// <summary>
	/// Codes compared with targetPlatform and targetPlatformOpp.
	/// </summary>
	public static int IOS = 1;
	public static int ANDROID = 2;
	public static int WEBPLAYER = 3;
	
	/// <summary>
	/// Codes compared with authTargetPlatform and authTargetPlatformOpp.
	/// </summary>
	public static int JALDERENUSER = 1;
	public static int GAMECENTER = 2;
	public static int GOOGLEPLAY = 3;
		
	public static int WEBPLAYER_MOUSE_CONTROL = 1;
	public static int WEBPLAYER_KEYS_CONTROL = 2;
	
	/// <summary>
	/// Goals of the player's current match. The calculate*Scores methods copy them into whichever
	/// match holds the player's team, and amIEliminated compares them on days 7 and 8.
	/// </summary>
	public int myMatchGoalScore;
	public int opponentMatchGoalScore;
	public float myMatchPosessionScore;
	public float opponentMatchPosessionScore;
	
	public bool gGamePaused;
	public bool gGameMuted;
	public bool gIs3GS = true;
	public bool gGameExit;
	public bool gGameHelp;
	public bool gGameInfoOn;
	public TeamObject[] gTeamList;

	public MatchObject[] gGroupMatchList;
	public MatchObject[] gRound16MatchList;
	public MatchObject[] gQuarterFinalsMatchList;
	public MatchObject[] gSemiFinalsMatchList;
	public MatchObject[] g3rdFinalsMatchList;
	public MatchObject[] gFinalsMatchList;
	public string gMemberId = "";
	public string gUsername = "";
	/// <summary>
	/// Index into gTeamList. Every lookup reads gTeamList[gMyTeamId].id, which equals the index
	/// because setTeamLists gives each team id == index.
	/// </summary>
	public int gMyTeamId;
	public int gOppTeamId;
	public int gMyPreviousChampTeamId;
	public int gGameType;
	public bool isGameDayToIncreased;
	public bool isIamInFinals;
	public bool isGoldenGoalPlaying;
	public Texture[] smallFlagtextures;
	public bool gGameMusicOn = true;
	public bool gGameSoundOn = true;
	public bool gChampGameContinue = false;
	/// <summary>
	/// Cup day: 1-3 are group days, 4 the round of 16, 5 quarter finals, 6 semi finals, 7 the
	/// third-place match and 8 the final, as getGameDayName labels them.
	/// </summary>
	public int gGameDay = 1;
	public int carCameraPosition = 2;
	public string gTableCameFrom = "";
	
	public long myTotalScore = 0;
	public long goldenWheelBonus = 0;
	public long goalsScoredScore = 0;
	public long victoryScore = 0;
	public long gameBonus = 0;
	public int hardDegree;
	public AudioClip clip;
	public bool backmusicInitialized = false;
	public bool backmusicplaying = false;
	public Hashtable jukebox;
	public GameObject obj;
	public bool isFullVersion;
	public float gScreenSize;
	public string gameName;
	public int targetPlatform = 0; // 1:ios, 2:android
	public int targetPlatformOpp = 0;  // 1:ios, 2:android
	public int authTargetPlatform = 0;  // 1:jalderen, 2:gamecenter, 3:googleplay
	public int authTargetPlatformOpp = 0;  // 1:jalderen, 2:gamecenter, 3:googleplay
	public int targetPlatformControlType = 0; // 1:MOUSE CONTROL, 2:KEYS CONTROL
	public long gCollisionScore = 0;
	public long gTotalScore = 0;
	public int currentMatchGoalScoreCoef = 0;
	public int currentMatchHardDegreeCoef = 0;
	public bool gIsToKeepBallInFront = false;
	public bool gIsAuthenticationChecked = false;
	public int gSmashCount = 0;
	public int gNitroCount = 0;
	public bool gIsFantasyCupUnlocked = false;
	public int gQuickMatchType = 0;
	public int gSmashBonus;
	public int gNitroBonus;
	
	void Awake() 
	{
  		// Keeps this component when a new scene loads, so every field below persists for the whole
  		// session.
  		DontDestroyOnLoad(this);
		targetPlatform = GameGlobals.ANDROID;
		authTargetPlatform = GOOGLEPLAY;
		// With true the method takes its empty branch, so the quality level stays as it was.
		controlDeviceAndSetQuality(true);
		determineScreenSize();
	}
	
	void Start() 
	{
		// Caps the delta time of any one frame at 0.07 s, so a long stall advances time-based code
		// by at most that much.
		Time.maximumDeltaTime = 0.07f;
		// Builds the teams and group fixtures before anything reads gTeamList or gGroupMatchList.
		resetALLChampData();
		loadMusicAndSoundPref();
		loadPlayerCash();
		gIsAuthenticationChecked = false;	
	}
	
	/// <summary>
	/// Only false changes anything: it sets quality level 1.
	/// </summary>
	public void controlDeviceAndSetQuality(bool isToDecrease){
		if (isToDecrease) {
			
		} else {
			QualitySettings.SetQualityLevel(1);
		}
	}
	
	/// <summary>
	/// Chooses the scale from the first height threshold the screen fits under. For example, a
	/// height of 720 fails 400 and 540 but passes 868, so the scale is 2. Every height above 1368
	/// gets 4.
	/// </summary>
	private void determineScreenSize() {
		if (Screen.height <= 400) { 			// 320x480
			//e.g 1st GEN iPhones, 3GS
			gScreenSize = GAME_SCREEN_SIZE_1X;
					
		} else if (Screen.height <= 540) {
			gScreenSize = GAME_SCREEN_SIZE_1_5X;
			
		} else if (Screen.height <= 868) {		// 1280x780
			gScreenSize = GAME_SCREEN_SIZE_2X;
			
		} else if (Screen.height <= 1368) {
			gScreenSize = GAME_SCREEN_SIZE_3X;
		
		} else if (Screen.height <= 1736) {		// 2560x1600
			gScreenSize = GAME_SCREEN_SIZE_4X;
		
		} else if (Screen.height <= 3048) {		// 3840x2160
			gScreenSize = GAME_SCREEN_SIZE_4X;
		
		} else {
			gScreenSize = GAME_SCREEN_SIZE_4X;
		}
		
		Debug.Log(Screen.height);
		Debug.Log(Screen.width);
		Debug.Log("gScreenSize: " + gScreenSize);
	}
	
	/// <summary>
	/// Builds the looping background-music object once. The jukebox is created before the clip
	/// check, so only the first call can do anything, even if that call returned early because clip
	/// was null.
	/// </summary>
	public void AddClipBack() {
		if(jukebox != null) return;
		if(jukebox == null)	jukebox = new Hashtable();
		
		if(clip == null) return;
		obj = new GameObject();
		// The source loops at volume 0.3, ignores the listener volume and survives scene loads,
		// just as this component does.
		obj.AddComponent("AudioSource");
		obj.audio.clip = clip;
		obj.audio.loop = true;
		obj.audio.volume = 0.3f;
		obj.audio.ignoreListenerVolume = true;
		DontDestroyOnLoad(obj);
		backmusicInitialized = true;
		// The jukebox stores the object under "backmusic"; the play and stop methods below look it
		// up by that key.
		jukebox.Add("backmusic", obj);
		backmusicInitialized = true;
	}
		
	/// <summary>
	/// Restarts the music from the beginning at volume 0.25, even if it is already playing.
	/// </summary>
	public void PlayClipHard() {
		if(clip == null) return;
		((GameObject)jukebox["backmusic"]).audio.Stop();
		((GameObject)jukebox["backmusic"]).audio.volume = 0.25f;
		((GameObject)jukebox["backmusic"]).audio.Play();
		backmusicplaying = true;
	}
	
	/// <summary>
	/// Does nothing if the music is already flagged as playing. Otherwise it starts playback at
	/// volume 0.25 without rewinding.
	/// </summary>
	public void PlayClip() {
		if(clip == null) return;
        if (backmusicplaying) return;
		StopClip();
		((GameObject)jukebox["backmusic"]).audio.volume = 0.25f;
		((GameObject)jukebox["backmusic"]).audio.Play();
		backmusicplaying = true;
	}
	 
	/// <summary>
	/// The backmusicplaying flag guards this method, so a call while stopped is a no-op.
	/// </summary>
	public void StopClip() {
		if(clip == null) return;
		if(!backmusicplaying) return;
		((GameObject)jukebox["backmusic"]).audio.Stop();
		backmusicplaying = false;
	}
	
	/// <summary>
	/// Stores the choice under "iMO" as 1 or 0, then starts or stops the music to match.
	/// </summary>
	public void setMusicPref(bool isMusicOn) {
		if(isMusicOn) {
			PlayerPrefs.SetInt("iMO", 1);
			gGameMusicOn = isMusicOn;
			PlayClip();
		} else {
			PlayerPrefs.SetInt("iMO", 0);
			gGameMusicOn = isMusicOn;
			StopClip();
		}
	}
	
	/// <summary>
	/// Stores the choice under "iSO" as 1 or 0. Only PlayClipAtPoint reads gGameSoundOn; background
	/// music does not depend on it.
	/// </summary>
	public void setSoundPref(bool isSoundOn) {
		if(isSoundOn) {
			PlayerPrefs.SetInt("iSO", 1);
			gGameSoundOn = isSoundOn;
		} else {
			PlayerPrefs.SetInt("iSO", 0);
			gGameSoundOn = isSoundOn;
		}
	}
	
	/// <summary>
	/// A missing key defaults to 1, so music and sound start on. Any stored value other than 1
	/// turns them off.
	/// </summary>
	public void loadMusicAndSoundPref() {
		int a;
		a = PlayerPrefs.GetInt("iMO",1);
		if(a == 1) {
			gGameMusicOn = true;
		} else {
			gGameMusicOn = false;
		}
		
		a = PlayerPrefs.GetInt("iSO",1);
		if(a == 1) {
			gGameSoundOn = true;
		} else {
			gGameSoundOn = false;
		}
	}
	
	/// <summary>
	/// Plays one-shot effects only while sound is on. The clip parameter hides the music field of
	/// the same name.
	/// </summary>
	public void PlayClipAtPoint(AudioClip clip, Vector3 pos, float vol)
	{
		if (gGameSoundOn) {
			AudioSource.PlayClipAtPoint(clip, pos, vol);
		}
	}	
	
	void Update () {
	}
	
	/// <summary>
	/// Days 1-3 and anything below also return "Day", values above 8 return "", so the caller must
	/// keep gGameDay in range.
	/// </summary>
	public string getGameDayName() {
		if (gGameDay < 4) {
			return "Day";
		}
		else if (gGameDay == 4) {
			return "Round of";
		}
		else if (gGameDay == 5) {
			return "Quarter Finals";
		}
		else if (gGameDay == 6) {
			return "Semi Finals";
		}
		else if (gGameDay == 7) {
			return "Third place";
		}
		else if (gGameDay == 8) {
			return "Finals";
		}
		return "";
	}
	/// <summary>
	/// Paired with getGameDayName. Day 2 gives "Day" and "2"; day 4 gives "Round of" and "
	/// 16", whose spaces pad the number.
	/// </summary>
	public string getGameDayNameNumber() {
		if (gGameDay < 4) {
			return "" + gGameDay;
		}
		else if (gGameDay == 4) {
			return "      " + 16;	
		}		
		return "";
	}
	/// <summary>
	/// Before day 7 the text is only the elimination message or "". On day 7 it is "3" once the
	/// third-place match is played (status 1); on day 8 it is "1" for the winner or "2" for an
	/// eliminated finalist once the final is played. Both checks index [0], so each list must have
	/// at least one match.
	/// </summary>
	public string myTeamRankAsString(bool tempAmIEliminated) {
		if (gGameDay < 7) {
			if (tempAmIEliminated) {
				return "You are eliminated";
			}
		} else if (gGameDay == 7) {
			if (g3rdFinalsMatchList != null && g3rdFinalsMatchList[0].status == 1) {
				if (tempAmIEliminated) {
					return "You are eliminated";	
				}
				return "3";
			}
			return "";
		} else if (gGameDay == 8) {
			if (gFinalsMatchList != null && gFinalsMatchList[0].status == 1) {
				if (tempAmIEliminated) {
					return "2";	
				}
				return "1";
			}
			return "";
		}
		return "";
	}
	/// <summary>
	/// Rebuilds the teams first because setGroupMatchList reads the group of every team in
	/// gTeamList. Player choices such as gMyTeamId are left untouched.
	/// </summary>
	public void resetALLChampData() {
		setTeamLists();
		setGroupMatchList();
		gRound16MatchList = null;
		gQuarterFinalsMatchList = null;
		gSemiFinalsMatchList = null;
		g3rdFinalsMatchList = null;
		gFinalsMatchList = null;		
		isGameDayToIncreased = false;
		isIamInFinals = false;
		gGameDay = 1;
		myTotalScore = 0;
		goldenWheelBonus = 0;
		goalsScoredScore = 0;
		victoryScore = 0;
		gameBonus = 0;
	}
	
	/// <summary>
	/// Returns the id of the other team in the player's match for the current day, or 0 when no
	/// match is found. Group days also filter by group and day; days 4-8 scan the whole round list
	/// without a null check, so that round must already be built.
	/// </summary>
	public int findMyOpponentId() {
		if (gGameDay <= 3) {
			for (int i = 0; i < gGroupMatchList.Length; i++) {
				if (gGroupMatchList[i].whichGroup == gTeamList[gMyTeamId].group && gGroupMatchList[i].whichDay == gGameDay)
				{
					if (gGroupMatchList[i].team1.id == gTeamList[gMyTeamId].id || gGroupMatchList[i].team2.id == gTeamList[gMyTeamId].id) 
					{
						// Whichever slot does not hold the player's id is the opponent.
						if (gGroupMatchList[i].team1.id != gTeamList[gMyTeamId].id) { return gGroupMatchList[i].team1.id;}
						if (gGroupMatchList[i].team2.id != gTeamList[gMyTeamId].id) { return gGroupMatchList[i].team2.id;}
					}
				}
			}
		} else if (gGameDay == 4) {
			for (int i = 0; i < gRound16MatchList.Length; i++) {
				if (gRound16MatchList[i].team1.id == gTeamList[gMyTeamId].id || gRound16MatchList[i].team2.id == gTeamList[gMyTeamId].id)  {
					if (gRound16MatchList[i].team1.id != gTeamList[gMyTeamId].id) { return gRound16MatchList[i].team1.id;}
					if (gRound16MatchList[i].team2.id != gTeamList[gMyTeamId].id) { return gRound16MatchList[i].team2.id;}
				}
			}
		} else if (gGameDay == 5) {
			for (int i = 0; i < gQuarterFinalsMatchList.Length; i++) {
				if (gQuarterFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id || gQuarterFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id)  {
					if (gQuarterFinalsMatchList[i].team1.id != gTeamList[gMyTeamId].id) { return gQuarterFinalsMatchList[i].team1.id;}
					if (gQuarterFinalsMatchList[i].team2.id != gTeamList[gMyTeamId].id) { return gQuarterFinalsMatchList[i].team2.id;}
				}
			}
		} else if (gGameDay == 6) {
			for (int i = 0; i < gSemiFinalsMatchList.Length; i++) {
				if (gSemiFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id || gSemiFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id)  {
					if (gSemiFinalsMatchList[i].team1.id != gTeamList[gMyTeamId].id) { return gSemiFinalsMatchList[i].team1.id;}
					if (gSemiFinalsMatchList[i].team2.id != gTeamList[gMyTeamId].id) { return gSemiFinalsMatchList[i].team2.id;}
				}
			}
		} else if (gGameDay == 7) {
			for (int i = 0; i < g3rdFinalsMatchList.Length; i++) {
				if (g3rdFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id || g3rdFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id)  {
					if (g3rdFinalsMatchList[i].team1.id != gTeamList[gMyTeamId].id) { return g3rdFinalsMatchList[i].team1.id;}
					if (g3rdFinalsMatchList[i].team2.id != gTeamList[gMyTeamId].id) { return g3rdFinalsMatchList[i].team2.id;}
				}
			}
		} else if (gGameDay == 8) {
			for (int i = 0; i < gFinalsMatchList.Length; i++) {
				if (gFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id || gFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id)  {
					if (gFinalsMatchList[i].team1.id != gTeamList[gMyTeamId].id) { return gFinalsMatchList[i].team1.id;}
					if (gFinalsMatchList[i].team2.id != gTeamList[gMyTeamId].id) { return gFinalsMatchList[i].team2.id;}
				}
			}
		}
		return 0;
	}
	
	/// <summary>
	/// The player counts as a finalist once either slot of a final holds the player's team; null
	/// means the final is not built yet.
	/// </summary>
	public bool getIfInFinals(){
		if (gFinalsMatchList == null) {return false;}
		for (int i = 0; i < gFinalsMatchList.Length; i++) {
			if (gFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id || gFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id)  {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// On day N this checks the list of the round after N, which calculateALLMatchScores builds at
	/// the end of day N. A list not yet built counts as not eliminated. Day 6 also accepts the
	/// third-place list, since semi-final losers still play that match.
	/// </summary>
	public bool amIEliminated(){
		// FALSE = NOT ELIMINATED, TRUE = ELIMINATED!!!
		if (gGameDay < 3) {			
			return false;
		
		} else if (gGameDay == 3) {
			if (gRound16MatchList == null) {return false;}
			for (int i = 0; i < gRound16MatchList.Length; i++) {
				if (gRound16MatchList[i].team1.id == gTeamList[gMyTeamId].id || gRound16MatchList[i].team2.id == gTeamList[gMyTeamId].id)  {
					return false;				
				}
			}		
		
		} else if (gGameDay == 4) {
			if (gQuarterFinalsMatchList == null) {return false;}
			for (int i = 0; i < gQuarterFinalsMatchList.Length; i++) {
				if (gQuarterFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id || gQuarterFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id)  {
					return false;				
				}
			}			
			
		} else if (gGameDay == 5) {
			if (gSemiFinalsMatchList == null) {return false;}
			for (int i = 0; i < gSemiFinalsMatchList.Length; i++) {
				if (gSemiFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id || gSemiFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id)  {
					return false;				
				}
			}			
			
		} else if (gGameDay == 6) {
			if (g3rdFinalsMatchList == null) {return false;}
			for (int i = 0; i < g3rdFinalsMatchList.Length; i++) {
				if (g3rdFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id || g3rdFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id)  {
					return false;				
				}
			}
			if (gFinalsMatchList == null) {return false;}
			for (int i = 0; i < gFinalsMatchList.Length; i++) {
				if (gFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id || gFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id)  {
					return false;				
				}
			}
			
		} else if (gGameDay == 7 || gGameDay == 8) {
			if (myMatchGoalScore > opponentMatchGoalScore) {
				return false;	
			}
		}
		// Also reached when the next round's list exists but does not contain the player's team,
		// and for any day value above 8.
		return true;
	}
	
	/// <summary>
	/// The order matters: a day's scores are written before the next round is built from them. On
	/// day 3 the group table must hold all three days' points before setupRound16Matches reads it.
	/// </summary>
	public void calculateALLMatchScores() {
		if (gGameDay <= 3) {
			calculateGroupMatchListScores();
		}
		
		if (gGameDay == 3) {
			// PROPROCESSING - SETUP THE MATCHES FOR NEXT DAY
			setupRound16Matches();
			
		} else if (gGameDay == 4) {
			// CALCULATE SCORES FOR THIS DAY
			calculateRound16MatchListScores();
			
			// PROPROCESSING - SETUP THE MATCHES FOR NEXT DAY
			setupQuarterFinalsMatches();
		} else if (gGameDay == 5) {
			// CALCULATE SCORES FOR THIS DAY
			calculateQuarterFinalsMatchListScores();
			
			// PROPROCESSING - SETUP THE MATCHES FOR NEXT DAY
			setupSemiFinalsMatches();
			
		} else if (gGameDay == 6) {
			// CALCULATE SCORES FOR THIS DAY
			calculateSemiFinalsMatchListScores();
			
			// PROPROCESSING - SETUP THE MATCHES FOR NEXT DAY
			setupFinalsMatchesAnd3rdFinalsMatches();
			isIamInFinals = false;
			if (getIfInFinals()) {				
				isIamInFinals = true;
				Debug.Log("isIamInFinals" + isIamInFinals);
			}
			Debug.Log("isIamInFinals**************");
			
			
		} else if (gGameDay == 7) {
			// CALCULATE SCORES FOR THIS DAY
			calculate3rdFinalsMatchListScores();
			// Days 7 and 8 both score the third-place match and the final. Only matches still at
			// status 0 are scored, so anything scored on day 7 stays fixed on day 8.
			calculateFinalsMatchListScores();
		
		} else if (gGameDay == 8) {
			// THERE'S NO DAY NEXT, CALCULATE THE LAST SCORES FOR THIS DAY
			calculate3rdFinalsMatchListScores();
			calculateFinalsMatchListScores();
			
		} 
	}
	
	/// <summary>
	/// Scores only today's unplayed matches (status 0), so calling it twice on the same day does
	/// not count a match twice.
	/// </summary>
	private void calculateGroupMatchListScores() {
		for (int i = 0; i < gGroupMatchList.Length; i++) {
			if (gGroupMatchList[i].whichDay == gGameDay && gGroupMatchList[i].status == 0){
				
				if (gGroupMatchList[i].team1.id == gTeamList[gMyTeamId].id || gGroupMatchList[i].team2.id == gTeamList[gMyTeamId].id) {
					if (gGroupMatchList[i].team1.id == gTeamList[gMyTeamId].id) {
						gGroupMatchList[i].team1Score = myMatchGoalScore;
						gGroupMatchList[i].team2Score = opponentMatchGoalScore;
					} else {
						gGroupMatchList[i].team1Score = opponentMatchGoalScore;
						gGroupMatchList[i].team2Score = myMatchGoalScore;	
					}
					gGroupMatchList[i].status = 1;
				} else {
					// Random.Range with int arguments excludes the upper bound, so simulated
					// scores run from 0 to 4.
					gGroupMatchList[i].team1Score = Random.Range(0, 5);
					gGroupMatchList[i].team2Score = Random.Range(0, 5);
					gGroupMatchList[i].status = 1;
				}
				
				// gTeamList is indexed by team id, which relies on id == index. f adds goals
				// scored and a adds goals conceded.
				gTeamList[gGroupMatchList[i].team1.id].f += gGroupMatchList[i].team1Score;
				gTeamList[gGroupMatchList[i].team1.id].a += gGroupMatchList[i].team2Score;
				
				gTeamList[gGroupMatchList[i].team2.id].f += gGroupMatchList[i].team2Score;
				gTeamList[gGroupMatchList[i].team2.id].a += gGroupMatchList[i].team1Score;
				
				// A win gives 3 points and a draw gives 1 to each side. For example, 2-1 gives
				// team1 3 points, f+2 and a+1, and gives team2 a loss, f+1 and a+2.
				if (gGroupMatchList[i].team1Score > gGroupMatchList[i].team2Score) {
					gTeamList[gGroupMatchList[i].team1.id].pts += 3;
					gTeamList[gGroupMatchList[i].team1.id].won++;
					gTeamList[gGroupMatchList[i].team2.id].lost++;
				} else if (gGroupMatchList[i].team1Score < gGroupMatchList[i].team2Score) {
					gTeamList[gGroupMatchList[i].team2.id].pts += 3;
					gTeamList[gGroupMatchList[i].team2.id].won++;
					gTeamList[gGroupMatchList[i].team1.id].lost++;
				} else if (gGroupMatchList[i].team1Score == gGroupMatchList[i].team2Score) {
					gTeamList[gGroupMatchList[i].team1.id].pts++;
					gTeamList[gGroupMatchList[i].team2.id].pts++;
					gTeamList[gGroupMatchList[i].team1.id].draw++;
					gTeamList[gGroupMatchList[i].team2.id].draw++;
				}
			}
		}
	}
	
	/// <summary>
	/// For groups 1-8, keeps the two best teams in two slots, then writes them into the round-of-16
	/// list. Each group needs at least two teams, or an index of -1 reaches gTeamList.
	/// </summary>
	private void setupRound16Matches() {		
		gRound16MatchList = new MatchObject[8];
		for (int i = 0; i < gRound16MatchList.Length; i++) {
			gRound16MatchList[i].status = 0;
		}
		for (int i = 1; i < 9; i ++) {
			
			// The unequal starting points send the first team of a group to slot 1 (-2 < -1) and
			// the second to slot 2, because slot 1 then has at least 0 points, which is more than
			// -1.
			int group1_pts = -2;
			int group2_pts = -1;
			int top_group1_i = -1;
			int top_group2_i = -1;
			
			for (int j = 0; j < gTeamList.Length; j ++) {
				if (gTeamList[j].group == i) {
					
					// A new team challenges the weaker of the two places, by points, then goal difference, then the team listed later.
					int group1_dif = top_group1_i < 0 ? 0 : gTeamList[top_group1_i].f - gTeamList[top_group1_i].a;
					int group2_dif = top_group2_i < 0 ? 0 : gTeamList[top_group2_i].f - gTeamList[top_group2_i].a;
					// For example, with slot 1 at 6 points and slot 2 at 4, a team with 5 points
					// challenges slot 2 and replaces it. A challenger with equal points wins only
					// with a strictly better goal difference.
					if (group1_pts < group2_pts || (group1_pts == group2_pts && (group1_dif < group2_dif || group1_dif == group2_dif && top_group1_i > top_group2_i))) {
						if (gTeamList[j].pts > group1_pts) {
							top_group1_i = j;
							group1_pts = gTeamList[j].pts;
						} else if (gTeamList[j].pts == group1_pts) {
							int temp_new_dif = gTeamList[j].f - gTeamList[j].a;
							int temp_old_dif = gTeamList[top_group1_i].f - gTeamList[top_group1_i].a;
							if (temp_new_dif > temp_old_dif) {
								top_group1_i = j;
								group1_pts = gTeamList[j].pts;
							}
						}
					} else {
						if (gTeamList[j].pts > group2_pts) {
							top_group2_i = j;
							group2_pts = gTeamList[j].pts;
						} else if (gTeamList[j].pts == group2_pts) {
							int temp_new_dif = gTeamList[j].f - gTeamList[j].a;
							int temp_old_dif = gTeamList[top_group2_i].f - gTeamList[top_group2_i].a;
							if (temp_new_dif > temp_old_dif) {
								top_group2_i = j;
								group2_pts = gTeamList[j].pts;
							}
						}
					}
				}
			}
			// Slot 1 of group i plays in match i-1 as team1, and slot 2 plays in match 8-i as
			// team2. So match 0 is group 1 against group 8. Which team lands in slot 1 follows the
			// scan order, not its rank.
			gRound16MatchList[i-1].team1 = gTeamList[top_group1_i];
			gRound16MatchList[gRound16MatchList.Length-i].team2 = gTeamList[top_group2_i];
		}
	}
	
	/// <summary>
	/// Same scoring as the group days but with no table updates. A draw is kept as it stands, so
	/// the setup step that follows settles it.
	/// </summary>
	private void calculateRound16MatchListScores() {
		for (int i = 0; i < gRound16MatchList.Length; i++) {			
			if (gRound16MatchList[i].status == 0){				
				if (gRound16MatchList[i].team1.id == gTeamList[gMyTeamId].id || gRound16MatchList[i].team2.id == gTeamList[gMyTeamId].id) {
					if (gRound16MatchList[i].team1.id == gTeamList[gMyTeamId].id) {
						gRound16MatchList[i].team1Score = myMatchGoalScore;
						gRound16MatchList[i].team2Score = opponentMatchGoalScore;
					} else {
						gRound16MatchList[i].team1Score = opponentMatchGoalScore;
						gRound16MatchList[i].team2Score = myMatchGoalScore;	
					}
					gRound16MatchList[i].status = 1;
				} else {
					gRound16MatchList[i].team1Score = Random.Range(0, 5);
					gRound16MatchList[i].team2Score = Random.Range(0, 5);
					gRound16MatchList[i].status = 1;
				}
			}
		}
	}
	
	/// <summary>
	/// Quarter final i takes the winners of round-of-16 matches 2i and 2i+1. Only a strictly higher
	/// team1 score sends team1 through, so a 1-1 draw advances team2.
	/// </summary>
	void setupQuarterFinalsMatches() {
		gQuarterFinalsMatchList = new MatchObject[4];
		for (int i = 0; i < gQuarterFinalsMatchList.Length; i++) {
			gQuarterFinalsMatchList[i].status = 0;
		}
		
		for (int i = 0; i < gQuarterFinalsMatchList.Length; i++) {
			if (gRound16MatchList[i*2].team1Score > gRound16MatchList[i*2].team2Score) {
				gQuarterFinalsMatchList[i].team1 = gRound16MatchList[i*2].team1;
			} else {
				gQuarterFinalsMatchList[i].team1 = gRound16MatchList[i*2].team2;
			}			
			if (gRound16MatchList[(i*2)+1].team1Score > gRound16MatchList[(i*2)+1].team2Score) {
				gQuarterFinalsMatchList[i].team2 = gRound16MatchList[(i*2)+1].team1;
			} else {
				gQuarterFinalsMatchList[i].team2 = gRound16MatchList[(i*2)+1].team2;
			}
		}
	}
	
	/// <summary>
	/// Scores pending quarter finals: the player's match from the stored goals, the others at
	/// random from 0 to 4.
	/// </summary>
	void calculateQuarterFinalsMatchListScores() {
		for (int i = 0; i < gQuarterFinalsMatchList.Length; i++) {
			if (gQuarterFinalsMatchList[i].status == 0){				
				if (gQuarterFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id || gQuarterFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id) {
					if (gQuarterFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id) {
						gQuarterFinalsMatchList[i].team1Score = myMatchGoalScore;
						gQuarterFinalsMatchList[i].team2Score = opponentMatchGoalScore;
					} else {
						gQuarterFinalsMatchList[i].team1Score = opponentMatchGoalScore;
						gQuarterFinalsMatchList[i].team2Score = myMatchGoalScore;	
					}
					gQuarterFinalsMatchList[i].status = 1;
				} else {
					gQuarterFinalsMatchList[i].team1Score = Random.Range(0, 5);
					gQuarterFinalsMatchList[i].team2Score = Random.Range(0, 5);
					gQuarterFinalsMatchList[i].status = 1;
				}
			}
		}
	}
	
	/// <summary>
	/// Semi final i takes the winners of quarter finals 2i and 2i+1. On a draw team2 advances, as
	/// in the round before.
	/// </summary>
	void setupSemiFinalsMatches() {
		gSemiFinalsMatchList = new MatchObject[2];
		for (int i = 0; i < gSemiFinalsMatchList.Length; i++) {
			gSemiFinalsMatchList[i].status = 0;
		}
		
		for (int i = 0; i < gSemiFinalsMatchList.Length; i++) {
			if (gQuarterFinalsMatchList[i*2].team1Score > gQuarterFinalsMatchList[i*2].team2Score) {
				gSemiFinalsMatchList[i].team1 = gQuarterFinalsMatchList[i*2].team1;
			} else {
				gSemiFinalsMatchList[i].team1 = gQuarterFinalsMatchList[i*2].team2;
			}			
			if (gQuarterFinalsMatchList[(i*2)+1].team1Score > gQuarterFinalsMatchList[(i*2)+1].team2Score) {
				gSemiFinalsMatchList[i].team2 = gQuarterFinalsMatchList[(i*2)+1].team1;
			} else {
				gSemiFinalsMatchList[i].team2 = gQuarterFinalsMatchList[(i*2)+1].team2;
			}
		}
	}
	
	/// <summary>
	/// Same pattern for the two semi finals. These scores decide both the final and the third-place
	/// match.
	/// </summary>
	void calculateSemiFinalsMatchListScores() {
		for (int i = 0; i < gSemiFinalsMatchList.Length; i++) {
			if (gSemiFinalsMatchList[i].status == 0){				
				if (gSemiFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id || gSemiFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id) {
					if (gSemiFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id) {
						gSemiFinalsMatchList[i].team1Score = myMatchGoalScore;
						gSemiFinalsMatchList[i].team2Score = opponentMatchGoalScore;
					} else {
						gSemiFinalsMatchList[i].team1Score = opponentMatchGoalScore;
						gSemiFinalsMatchList[i].team2Score = myMatchGoalScore;	
					}
					gSemiFinalsMatchList[i].status = 1;
				} else {
					gSemiFinalsMatchList[i].team1Score = Random.Range(0, 5);
					gSemiFinalsMatchList[i].team2Score = Random.Range(0, 5);
					gSemiFinalsMatchList[i].status = 1;
				}
			}
		}
	}	
	
	/// <summary>
	/// Runs on days 7 and 8. The status guard means the final is scored only once.
	/// </summary>
	private void calculateFinalsMatchListScores() {
		for (int i = 0; i < gFinalsMatchList.Length; i++) {
			if (gFinalsMatchList[i].status == 0){				
				if (gFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id || gFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id) {
					if (gFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id) {
						gFinalsMatchList[i].team1Score = myMatchGoalScore;
						gFinalsMatchList[i].team2Score = opponentMatchGoalScore;
					} else {
						gFinalsMatchList[i].team1Score = opponentMatchGoalScore;
						gFinalsMatchList[i].team2Score = myMatchGoalScore;	
					}
					gFinalsMatchList[i].status = 1;
				} else {
					gFinalsMatchList[i].team1Score = Random.Range(0, 5);
					gFinalsMatchList[i].team2Score = Random.Range(0, 5);
					gFinalsMatchList[i].status = 1;
				}
			}
		}
	}
	
	/// <summary>
	/// Same guard for the third-place match, which is also called on both of the last days.
	/// </summary>
	private void calculate3rdFinalsMatchListScores() {
		for (int i = 0; i < g3rdFinalsMatchList.Length; i++) {
			if (g3rdFinalsMatchList[i].status == 0){				
				if (g3rdFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id || g3rdFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id) {
					if (g3rdFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id) {
						g3rdFinalsMatchList[i].team1Score = myMatchGoalScore;
						g3rdFinalsMatchList[i].team2Score = opponentMatchGoalScore;
					} else {
						g3rdFinalsMatchList[i].team1Score = opponentMatchGoalScore;
						g3rdFinalsMatchList[i].team2Score = myMatchGoalScore;	
					}
					g3rdFinalsMatchList[i].status = 1;
				} else {
					g3rdFinalsMatchList[i].team1Score = Random.Range(0, 5);
					g3rdFinalsMatchList[i].team2Score = Random.Range(0, 5);
					g3rdFinalsMatchList[i].status = 1;
				}
			}
		}
	}
	
	/// <summary>
	/// Both lists hold one match each. Each semi's winner goes to the final and its loser to the
	/// third-place match, with semi 0 filling team1 and semi 1 filling team2. On a draw team2 is
	/// taken as the winner and team1 goes to the third-place match.
	/// </summary>
	private void setupFinalsMatchesAnd3rdFinalsMatches() {
		gFinalsMatchList = new MatchObject[1];
		g3rdFinalsMatchList = new MatchObject[1];
		for (int i = 0; i < gFinalsMatchList.Length; i++) {
			gFinalsMatchList[i].status = 0;
			g3rdFinalsMatchList[i].status = 0;
		}
		for (int i = 0; i < gFinalsMatchList.Length; i++) {
			if (gSemiFinalsMatchList[i*2].team1Score > gSemiFinalsMatchList[i*2].team2Score) {
				gFinalsMatchList[i].team1 = gSemiFinalsMatchList[i*2].team1;
				g3rdFinalsMatchList[i].team1 = gSemiFinalsMatchList[i*2].team2;			
			} else {
				gFinalsMatchList[i].team1 = gSemiFinalsMatchList[i*2].team2;
				g3rdFinalsMatchList[i].team1 = gSemiFinalsMatchList[i*2].team1;
			}			
			if (gSemiFinalsMatchList[(i*2)+1].team1Score > gSemiFinalsMatchList[(i*2)+1].team2Score) {
				gFinalsMatchList[i].team2 = gSemiFinalsMatchList[(i*2)+1].team1;
				g3rdFinalsMatchList[i].team2 = gSemiFinalsMatchList[(i*2)+1].team2;
			} else {
				gFinalsMatchList[i].team2 = gSemiFinalsMatchList[(i*2)+1].team2;
				g3rdFinalsMatchList[i].team2 = gSemiFinalsMatchList[(i*2)+1].team1;
			}
		}
	}

	/// <summary>
	/// In each group the four teams play each other once over days 1-3, two matches a day.
	/// </summary>
	private void setGroupMatchList() {
		// Index pairs within a group, two per match. Teams 0 and 1 plus 2 and 3 play on day 1, 0-2
		// and 1-3 on day 2, 0-3 and 1-2 on day 3, because whichDay is m/2+1.
		int[] pairs = { 0, 1, 2, 3, 0, 2, 1, 3, 0, 3, 1, 2 };
		gGroupMatchList = new MatchObject[48];
		for (int group = 1; group < 9; group++) {
			// Collects the group's teams in gTeamList order. A group with more than four teams
			// would overflow this array, and one with fewer leaves slots the pairs still read.
			TeamObject[] groupTeams = new TeamObject[4];
			int counter = 0;
			for (int i = 0; i < gTeamList.Length; i++) {
				if (gTeamList[i].group == group) {
					groupTeams[counter] = gTeamList[i];
					counter++;
				}
			}
			for (int m = 0; m < 6; m++) {
				// Group g fills slots (g-1)*6 to (g-1)*6+5. For group 1 the teams at indexes 9,
				// 18, 27 and 30 become positions 0-3, so day 1 pairs 9 with 18 and 27 with 30.
				int i = (group - 1) * 6 + m;
				gGroupMatchList[i].team1 = groupTeams[pairs[m * 2]];
				gGroupMatchList[i].team2 = groupTeams[pairs[m * 2 + 1]];
				gGroupMatchList[i].whichGroup = group;
				gGroupMatchList[i].whichDay = m / 2 + 1;
				gGroupMatchList[i].status = 0;
			}
		}
	}

	private void setTeamLists() {
		// Thirty-two teams, four in each of groups 1-8, with id equal to the array index. Group
		// setup and score updates rely on both rules.
		gTeamList = new TeamObject[32];
		gTeamList[0].longName = "ALGERIA";
		gTeamList[0].group = 3;
		gTeamList[0].id = 0;
		gTeamList[0].hardDegree = 3;

		gTeamList[1].longName = "ARGENTINA";
		gTeamList[1].group = 2;
		gTeamList[1].id = 1;
		gTeamList[1].hardDegree = 8; 
		
		gTeamList[2].longName = "AUSTRALIA";
		gTeamList[2].group = 4;
		gTeamList[2].id = 2;
		gTeamList[2].hardDegree = 3; 
		
		gTeamList[3].longName = "BELGIUM";
		gTeamList[3].group = 7;
		gTeamList[3].id = 3;
		gTeamList[3].hardDegree = 6; 
		
		gTeamList[4].longName = "BOSNIA";
		gTeamList[4].group = 5;
		gTeamList[4].id = 4;
		gTeamList[4].hardDegree = 4; 

		gTeamList[5].longName = "BRASIL";
		gTeamList[5].group = 8;
		gTeamList[5].id = 5;
		gTeamList[5].hardDegree = 9; 
		
		gTeamList[6].longName = "CAMEROON";
		gTeamList[6].group = 7;
		gTeamList[6].id = 6;
		gTeamList[6].hardDegree = 4; 

		gTeamList[7].longName = "CHILE";
		gTeamList[7].group = 5;
		gTeamList[7].id = 7;
		gTeamList[7].hardDegree = 6;

		gTeamList[8].longName = "COLOMBIA";
		gTeamList[8].group = 3;
		gTeamList[8].id = 8;
		gTeamList[8].hardDegree = 7;

		gTeamList[9].longName = "COSTA RICA";
		gTeamList[9].group = 1;
		gTeamList[9].id = 9;
		gTeamList[9].hardDegree = 4; 
		
		gTeamList[10].longName = "IVORY COAST";
		gTeamList[10].group = 4;
		gTeamList[10].id = 10;
		gTeamList[10].hardDegree = 4; 
		
		gTeamList[11].longName = "CROATIA";
		gTeamList[11].group = 4;
		gTeamList[11].id = 11;
		gTeamList[11].hardDegree = 5;
		
		gTeamList[12].longName = "ECUADOR";
		gTeamList[12].group = 2;
		gTeamList[12].id = 12;
		gTeamList[12].hardDegree = 3;
		
		gTeamList[13].longName = "ENGLAND";
		gTeamList[13].group = 8;
		gTeamList[13].id = 13;
		gTeamList[13].hardDegree = 7;
		
		gTeamList[14].longName = "FRANCE";
		gTeamList[14].group = 6;
		gTeamList[14].id = 14;
		gTeamList[14].hardDegree = 8;
		
		gTeamList[15].longName = "GERMANY";
		gTeamList[15].group = 5;
		gTeamList[15].id = 15;
		gTeamList[15].hardDegree = 10;
		
		gTeamList[16].longName = "GHANA";
		gTeamList[16].group = 7;
		gTeamList[16].id = 16;
		gTeamList[16].hardDegree = 6;
		
		gTeamList[17].longName = "GREECE";
		gTeamList[17].group = 2;
		gTeamList[17].id = 17;
		gTeamList[17].hardDegree = 6;
		
		gTeamList[18].longName = "HONDURAS";
		gTeamList[18].group = 1;
		gTeamList[18].id = 18;
		gTeamList[18].hardDegree = 2;
		
		gTeamList[19].longName = "IRAN";
		gTeamList[19].group = 5;
		gTeamList[19].id = 19;
		gTeamList[19].hardDegree = 2;
		
		gTeamList[20].longName = "ITALY";
		gTeamList[20].group = 6;
		gTeamList[20].id = 20;
		gTeamList[20].hardDegree = 8;
		
		gTeamList[21].longName = "JAPAN";
		gTeamList[21].group = 2;
		gTeamList[21].id = 21;
		gTeamList[21].hardDegree = 4;
		
		gTeamList[22].longName = "SOUTH KOREA";
		gTeamList[22].group = 6;
		gTeamList[22].id = 22;
		gTeamList[22].hardDegree = 3;
		
		gTeamList[23].longName = "MEXICO";
		gTeamList[23].group = 7;
		gTeamList[23].id = 23;
		gTeamList[23].hardDegree = 6;
		
		gTeamList[24].longName = "NETHERLANDS";
		gTeamList[24].group = 4;
		gTeamList[24].id = 24;
		gTeamList[24].hardDegree = 9;
		
		gTeamList[25].longName = "NIGERIA";
		gTeamList[25].group = 6;
		gTeamList[25].id = 25;
		gTeamList[25].hardDegree = 5;
		
		gTeamList[26].longName = "PORTUGAL";
		gTeamList[26].group = 3;
		gTeamList[26].id = 26;
		gTeamList[26].hardDegree = 9;
		
		gTeamList[27].longName = "RUSSIA";
		gTeamList[27].group = 1;
		gTeamList[27].id = 27;
		gTeamList[27].hardDegree = 6;
		
		gTeamList[28].longName = "SPAIN";
		gTeamList[28].group = 8;
		gTeamList[28].id = 28;
		gTeamList[28].hardDegree = 10;
		
		gTeamList[29].longName = "SWITZERLAND";
		gTeamList[29].group = 8;
		gTeamList[29].id = 29;
		gTeamList[29].hardDegree = 8;
		
		gTeamList[30].longName = "URUGUAY";
		gTeamList[30].group = 1;
		gTeamList[30].id = 30;
		gTeamList[30].hardDegree = 6;
		
		gTeamList[31].longName = "USA";
		gTeamList[31].group = 3;
		gTeamList[31].id = 31;
		gTeamList[31].hardDegree = 6;
	}
 	
	/// <summary>
	/// Reads the power-up counts and the unlock flag, then recomputes a digest over them with fixed
	/// strings in between and compares it with the one stored under "gSV". A mismatch resets the
	/// counts to 30 and 20, locks the cup and saves the new state with a new digest.
	/// </summary>
	public void loadPlayerCash() {		
		gSmashCount = PlayerPrefs.GetInt("gSC", 0);
		gNitroCount = PlayerPrefs.GetInt("gNC", 0);
		int temp_isFantasyCup = PlayerPrefs.GetInt("gRA", 0);
		if (temp_isFantasyCup == 0) {
			gIsFantasyCupUnlocked = false;
		} else {
			gIsFantasyCupUnlocked = true;
		}
		string temp_validationString = PlayerPrefs.GetString("gSV", "");
		// The digest covers the raw stored "gRA" value, while saveTotalCashAndPowerAndMagnets
		// hashes 0 or 1. Any change to this string layout must be made in both methods, or every
		// load will reset.
		string temp_calculatedString = MD5.Md5Sum("SALT_PART_1" + gSmashCount + "SALT_PART_2" + gNitroCount + "SALT_PART_3" + temp_isFantasyCup + "SALT_PART_4");
		if (!temp_calculatedString.Equals(temp_validationString)) {
			gSmashCount = 30;
			gNitroCount = 20;
			gIsFantasyCupUnlocked = false;
			saveTotalCashAndPowerAndMagnets();
		}
	}
	
	/// <summary>
	/// Stores the digest and the three values together, so the next loadPlayerCash finds them
	/// consistent. It must be called after every change to the counts or the flag.
	/// </summary>
	public void saveTotalCashAndPowerAndMagnets() {
		int tempBoolCoverter = 0;
		if (gIsFantasyCupUnlocked) {
			tempBoolCoverter = 1;
		} else {
			tempBoolCoverter = 0;
		}
		string temp_validationString = MD5.Md5Sum("SALT_PART_1" + gSmashCount + "SALT_PART_2" + gNitroCount + "SALT_PART_3" + tempBoolCoverter + "SALT_PART_4");
		PlayerPrefs.SetString("gSV", temp_validationString);
		PlayerPrefs.SetInt("gSC", gSmashCount);
		PlayerPrefs.SetInt("gNC", gNitroCount);
		if (gIsFantasyCupUnlocked) {
			PlayerPrefs.SetInt("gRA", 1);
		} else {
			PlayerPrefs.SetInt("gRA", 0);
		}
	}
}
