/*
 * Single shared wrapper for leaderboard calls through Unity's Social API and the Prime31
 * PlayGameServices plugin. Screens report totals with reportScore and poll getScoreSavedMessage
 * from OnGUI. The submit-success event sets scoreSend, so the message appears once a submission
 * succeeds.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Prime31;

public class GameCenterUtil {
	
	private static GameCenterUtil scoreBoard;
	private ILeaderboard m_Leaderboard;
	public GameGlobals gameGlobals;
	private bool scoreSend=false;
	
	private GameCenterUtil(){
		// The constructor runs only through getInstance's first call, so this handler is attached
		// once; it ignores the leaderboard and score, so any successful submission sets the flag.
		PlayGameServices.submitScoreSucceededEvent += (leaderboardId, score) => scoreSent(true);
	}
	
	
	 
	 public static GameCenterUtil getInstance(){
	 	if(scoreBoard == null)
            scoreBoard = new GameCenterUtil();
 
        return scoreBoard;
	 }
	
	
	public void DoLeaderboard()
	 {
		 // Create and log out details about a Leaderboard
		 ILeaderboard lb = Social.CreateLeaderboard();
		 // Kept in the field so DidLoadLeaderboard can read the loaded scores.
		 m_Leaderboard = lb;
		 lb.id = "autoball_small";
		 lb.LoadScores(result => { 
			DidLoadLeaderboard(result); 
		}); 
    }
 
	// This runs in response to leaderboard loading
	public void DidLoadLeaderboard(bool result) {
	     Debug.Log("Received " + m_Leaderboard.scores.Length + " scores");
	     foreach (IScore score in m_Leaderboard.scores) {
	     }
	 } 
	
	
	public void authenticate(){
		Debug.Log("authenticateqqqqqqqqqqqqq1111");
		PlayGameServices.enableDebugLog( true );
		Debug.Log("authenticateqqqqqqqqqqqqq2222");
		PlayGameServices.authenticate();
		Debug.Log("authenticateqqqqqqqqqqqqq3333");
	}
	public void showLeaderBoards(){
		
		Debug.Log("showLeaderBoards1111111111111");
		PlayGameServices.showLeaderboards();
		Debug.Log("showLeaderBoards22222222222");
		
	}
	
	
	public void reportScore( long score , string leaderboardID ){
		// Cleared first, so the message stays hidden until a success event arrives after this
		// call.
		scoreSend=false;
		PlayGameServices.submitScore( leaderboardID, score, string.Empty );
	}
	public void scoreSent(bool status){
		scoreSend = status;
	}
	
	void ProcessAuthentication (bool success) {
	     if (success)
	     {
	         Debug.Log( Social.localUser.id);
	         Debug.Log (Social.localUser.userName);
	         Debug.Log ("Authenticated, checking achievements");
	    
	     } else {
	         Debug.Log ("Failed to authenticate");
	     }
 	}
	
	public string getScoreSavedMessage(){
		if(scoreSend){
			return "your score sent ...";
		}
		return string.Empty;
	}
	
}
