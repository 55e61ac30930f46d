/*
 * Runs one match as a round-based state machine in FixedUpdate. Each round waits 3 seconds in
 * GAME_STARTING, runs until its time limit or a goal, then holds GAME_FINISHED for 6 seconds
 * before the next round or the end of the match. Goals are signalled from outside by setting
 * isGoalScored, gameGoalScoredTime and the team flags. The controller then stops the replay
 * recorder, resets ball and cars, plays the goal replay and resumes recording. Scores live in the
 * shared GameGlobals, and matchFinished turns them into a leaderboard score once per match.
 */
using UnityEngine;

public class GameLogicControl : MonoBehaviour {

	/// <summary>
	/// Status codes kept in gameStatus; GameReplayController saves and restores this value around a
	/// replay.
	/// </summary>
	public static int GAME_STARTING = 0;
	public static int GAME_RUNNING = 1;
	public static int GAME_FINISHED = 2;
	public static int GAME_OVER = 3;
	public static int GAME_WON = 4;
		
	public float gameFinishTime;
	public float gameStartTime;
	public int gameStatus;
	public float gameOverFinishTime;

	public bool isGoalScored;
	public float gameGoalScoredTime;
	public bool isMyTeamScoredGoal;
	public bool isOppTeamScoredGoal;
	
	public int gameRound = 1;
	public float gameRoundInterval = 185f;

	public int maxGameRound = 10;
	
	
	private GameHUD gameHUD;
	private GameGlobals gameGlobals;
	private JBallInitScript ballScript;
	public Transform myJeep;
	public Transform opp1;
	public Transform opp2;
	public Transform opp3;
	private GameReplayController gameReplayController;
	
	public bool isToDriveCar;

	private AdsUtil adsUtil;
	
	public bool gMatchFinished;
	private JCarCameraController jCarCameraController;
	
	// Use this for initialization
	void Start () {	
		gameStatus = GAME_STARTING;
		gameStartTime = Time.time;
			
		gameHUD = (GameHUD) FindObjectOfType(typeof(GameHUD));
		ballScript = (JBallInitScript) FindObjectOfType(typeof(JBallInitScript));
		gameRound = 1;
		
		gameGlobals = (GameGlobals) FindObjectOfType (typeof(GameGlobals));
		gameReplayController = (GameReplayController) FindObjectOfType (typeof(GameReplayController));
		jCarCameraController = (JCarCameraController) FindObjectOfType (typeof(JCarCameraController));
		
		
		adsUtil = (AdsUtil) FindObjectOfType (typeof(AdsUtil));
		// Regular play is two rounds; controlIfGoldenGoalHalfToBePlayed can raise this to 3 for a
		// golden goal round.
		maxGameRound = 2;
		
		gameGlobals.isGoldenGoalPlaying = false;
		
		
		gMatchFinished = false;
		
		gameGlobals.gCollisionScore = 0;
		gameGlobals.gTotalScore = 0;
		
		gameGlobals.currentMatchGoalScoreCoef = 1;
		gameGlobals.currentMatchHardDegreeCoef = 1;
		// Quick match types 0 to 3 map to 125, 185, 185 and 245 seconds; any other value keeps the
		// field's 185.
		if(gameGlobals.gQuickMatchType == 0){
			gameRoundInterval = 125;
		}else if(gameGlobals.gQuickMatchType == 1){
			gameRoundInterval = 185;
		}else if(gameGlobals.gQuickMatchType == 2){
			gameRoundInterval = 185;
		}else if(gameGlobals.gQuickMatchType == 3){
			gameRoundInterval = 245;
		}
		
		
		
		adsUtil.showAds();
		adsUtil.requestInterstital();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(gameStatus == GAME_STARTING){
			if(Time.time - gameStartTime > 3){
				gameStatus = GAME_RUNNING;
				isToDriveCar = true;
				gameReplayController.initializeAndStartRecord();
			}
			
		}else if(gameStatus == GAME_RUNNING){
			if(isGoalScored){
				// Goal sequence, timed from gameGoalScoredTime: recording stops between 2 and 3
				// seconds. Between 3 and 5 seconds the ball and cars are reset and the replay
				// starts, which sets Time.timeScale to 0. This happens once, because isToDriveCar
				// is cleared.
				if(Time.time - gameGoalScoredTime > 2 && Time.time - gameGoalScoredTime < 3){
					gameReplayController.stopRecord();
				}
				
				if(Time.time - gameGoalScoredTime > 3 && Time.time - gameGoalScoredTime < 5 && isToDriveCar){
					ballScript.restartBall();
					resetCars();
					isToDriveCar = false;
					gameReplayController.replayPreviousRecord(true);
				}
			}
			
			if(!isToDriveCar){
				// After 5 seconds a golden goal ends the round at once; otherwise driving resumes
				// with a fresh recording.
				if(Time.time - gameGoalScoredTime > 5){
					if(gameGlobals.isGoldenGoalPlaying){
						isToDriveCar = false;
						gameStatus = GAME_FINISHED;
						if(adsUtil.isInterstitalReady()){
							adsUtil.displayInterstital();
						}
					}else{
						isToDriveCar = true;
						isGoalScored = false;
						gameReplayController.initializeAndStartRecord();
					}
				}
			}

			adjustTime();
			
			// Time-up ends a round only when no goal sequence is pending, and a golden goal round
			// has no time limit.
			if(!isGoalScored && ! gameGlobals.isGoldenGoalPlaying && gameFinishTime > gameRoundInterval){
				isToDriveCar = false;
				gameStatus = GAME_FINISHED;
				if(adsUtil.isInterstitalReady()){
					adsUtil.displayInterstital();
				}
			}
			
		}else if(gameFinishTime == 0 && gameStatus == GAME_FINISHED){
			gameFinishTime = Time.time - gameStartTime;
		}else if(gameStatus == GAME_FINISHED){
			// The next round begins 6 seconds after the finish. Going from round 1 to 2 simply
			// continues. Going from 2 to 3 first checks for a golden goal; if there is none, 3
			// exceeds maxGameRound 2 and the match finishes.
			if(Time.time - gameStartTime > gameFinishTime + 6){
				gameRound++;
				if(gameRound == 3){
					controlIfGoldenGoalHalfToBePlayed();
				}
				if(gameRound < maxGameRound + 1){
					gameStatus = GAME_STARTING;
					gameStartTime = Time.time;
					gameHUD.gameTime = "0:00";
					ballScript.restartBall();
					resetCars();
					isGoalScored = false;
					adsUtil.requestInterstital();
				}else{
					matchFinished();
				}
			}
		}else if(gameOverFinishTime == 0 && gameStatus == GAME_OVER){
			// The game-over and won states record their end time once, then finish the match 6
			// seconds later.
			gameOverFinishTime = Time.time - gameStartTime;
		}else if(gameStatus == GAME_OVER){
			if(Time.time - gameStartTime > gameOverFinishTime + 6){
				matchFinished();
			}
		}else if(gameOverFinishTime == 0 && gameStatus == GAME_WON){
			gameOverFinishTime = Time.time - gameStartTime;
		}else if(gameStatus == GAME_WON){
			if(Time.time - gameStartTime > gameOverFinishTime + 6){
				matchFinished();
			}
		}
	}
	
	private void controlIfGoldenGoalHalfToBePlayed(){
		//single friendly match
		if(gameGlobals.gGameType == 0){
			gameGlobals.isGoldenGoalPlaying = false;
			return;
		}
		
		// A golden goal round is added only after game day 3 and only when match goals are level.
		if(gameGlobals.gGameDay > 3&& gameGlobals.myMatchGoalScore == gameGlobals.opponentMatchGoalScore){
			maxGameRound = 3;
			gameGlobals.isGoldenGoalPlaying = true;
		}
	}
	
	/// <summary>
	/// Puts play straight into GAME_RUNNING, skipping the starting countdown and the start of
	/// recording.
	/// </summary>
	public void restartGame(){
		resetCars();
		ballScript.restartBall();
		isGoalScored = false;
		gameStatus = GAME_RUNNING;
	}
	
	private void adjustTime(){
		// Shows elapsed round time as m:ss, rounded up; 65.3 seconds has a ceiling of 66, so 1
		// minute 6 seconds displays as "1:06".
		gameFinishTime = Time.time - gameStartTime;
		float temp = Mathf.Ceil(gameFinishTime);
		float minutes = Mathf.Floor(temp/60);
		float seconds = temp %60;
		if(seconds < 10){
			gameHUD.gameTime = "" + minutes +":0"+ seconds;
		}else{
			gameHUD.gameTime = "" + minutes +":"+ seconds;
		}
	}
	
	/// <summary>
	/// Each of the four cars must carry both JFlipBackAndStartPosControl and JCarBallFrontKeeper;
	/// after the resets the camera snaps back behind its target.
	/// </summary>
	public void resetCars(){
		((JFlipBackAndStartPosControl)myJeep.GetComponent(typeof(JFlipBackAndStartPosControl))).resetCar();
		((JFlipBackAndStartPosControl)opp1.GetComponent(typeof(JFlipBackAndStartPosControl))).resetCar();
		((JFlipBackAndStartPosControl)opp2.GetComponent(typeof(JFlipBackAndStartPosControl))).resetCar();
		((JFlipBackAndStartPosControl)opp3.GetComponent(typeof(JFlipBackAndStartPosControl))).resetCar();
		
		((JCarBallFrontKeeper)myJeep.GetComponent(typeof(JCarBallFrontKeeper))).isBallMine = false;
		((JCarBallFrontKeeper)opp1.GetComponent(typeof(JCarBallFrontKeeper))).isBallMine = false;
		((JCarBallFrontKeeper)opp2.GetComponent(typeof(JCarBallFrontKeeper))).isBallMine = false;
		((JCarBallFrontKeeper)opp3.GetComponent(typeof(JCarBallFrontKeeper))).isBallMine = false;
		
		jCarCameraController.setCameraToInitPoint();
	}
	
	public void matchFinished(){
		// The flag makes this idempotent, so the repeated calls from the GAME_OVER and GAME_WON
		// branches report only once; game types other than 0 and 1 do nothing.
		if(gMatchFinished){
			return;
		}
		
		if(gameGlobals.gGameType == 0){ // single friendly match
			adsUtil.hideAds();
			gMatchFinished = true;
			calculateScore();
			reportScore(gameGlobals.gTotalScore);
			
		}else if(gameGlobals.gGameType == 1){ // single official games
			adsUtil.hideAds();
			gMatchFinished = true;
			calculateScore();
			reportScore(gameGlobals.gTotalScore);
		}
	}
	
	//quick match
	public void reportScore(long score){
		string category = string.Empty;
		if(gameGlobals.gQuickMatchType == 0){
			category = "YOUR_LEADERBOARD_ID_QUICK_MATCH_5_MINUTES";
		}else if(gameGlobals.gQuickMatchType == 1){
			category = "YOUR_LEADERBOARD_ID_QUICK_MATCH_15_MINUTES";
		}else if(gameGlobals.gQuickMatchType == 2){
			category = "YOUR_LEADERBOARD_ID_QUICK_MATCH_15_MINUTES_DEFENDERS";
		}else if(gameGlobals.gQuickMatchType == 3){
			category = "YOUR_LEADERBOARD_ID_QUICK_MATCH_15_MINUTES_FIELD_PLAYERS";
		}
		
		GameCenterUtil.getInstance().reportScore(score, category);
	}
	
	public void calculateScore(){
		// Total is the collision score times two multipliers. A win by margin m gives m + 1,
		// otherwise 1. A harder opponent gives ceil(difference / 3), at least 1. Example: a 3 to 1
		// win gives 3 and hardness 7 against 2 gives ceil(5 / 3) = 2, so 100 collision points
		// become 600.
		gameGlobals.gTotalScore = 0;
		
		gameGlobals.currentMatchGoalScoreCoef = 1;
		if(gameGlobals.myMatchGoalScore > gameGlobals.opponentMatchGoalScore){
			gameGlobals.currentMatchGoalScoreCoef = gameGlobals.myMatchGoalScore - gameGlobals.opponentMatchGoalScore +1;
		}
		
		gameGlobals.currentMatchHardDegreeCoef = 1;
		if(gameGlobals.gTeamList[gameGlobals.gOppTeamId].hardDegree 
			> gameGlobals.gTeamList[gameGlobals.gMyTeamId].hardDegree){
			gameGlobals.currentMatchHardDegreeCoef = Mathf.Max(1, 
				Mathf.CeilToInt( (gameGlobals.gTeamList[gameGlobals.gOppTeamId].hardDegree 
					- gameGlobals.gTeamList[gameGlobals.gMyTeamId].hardDegree) / 3f));
			
		}
		gameGlobals.gTotalScore = gameGlobals.gCollisionScore * 
			gameGlobals.currentMatchGoalScoreCoef * gameGlobals.currentMatchHardDegreeCoef;
	}
}
