/*
 * Closes a championship. Start turns the player's final rank from GameGlobals into a bonus, adds
 * it to the running total and reports the total to the leaderboard. OnGUI shows the bonus, the
 * total, the score-sent message and a trophy for the top three places. Continuing clears the
 * championship data and returns to the start menu.
 */
using UnityEngine;

public class ChampionshipFinishedGame : MonoBehaviour {
	public GUISkin guiSkin;
	public Texture2D backdrop;
	public Texture2D screenOver;
	public Texture2D firstPlaceTexture;
	public Texture2D secondPlaceTexture;
	public Texture2D thirdPlaceTexture;
	private GameGlobals gameGlobals;
	private bool isLoading = false;
	private bool isAmIEliminated = false;
	
	// Use this for initialization
	void Start () {
		gameGlobals = (GameGlobals) FindObjectOfType (typeof(GameGlobals));
		isAmIEliminated = gameGlobals.amIEliminated();
		
		// Rank 1 earns 50000, rank 2 earns 30000, rank 3 earns 20000 and any other rank earns 0;
		// Start runs once per scene load, so a winner's total rises by 50000 for that load.
		if(gameGlobals.myTeamRankAsString(isAmIEliminated)=="1"){
			gameGlobals.gameBonus = 50000;
		}else if(gameGlobals.myTeamRankAsString(isAmIEliminated)=="2"){
			gameGlobals.gameBonus = 30000;
		
		}else if(gameGlobals.myTeamRankAsString(isAmIEliminated)=="3"){
			gameGlobals.gameBonus = 20000;
		
		}else{
			gameGlobals.gameBonus = 0;
		}
		
		gameGlobals.myTotalScore +=gameGlobals.gameBonus;
		sendScore();
		
	}
	
	void OnGUI () {
		
		if (guiSkin) {
             GUI.skin = guiSkin;
        } else {
             Debug.Log("StartMenuGUI: GUI Skin object missing!");
        }
		GUIStyle myStyle = new GUIStyle();
        myStyle.normal.background = backdrop;
		GUI.Label( new Rect ( 0, 0, 490,330), string.Empty ,myStyle);
		GUI.Label( new Rect ( 20, 40, 490,330), screenOver);
		
		GUI.Label( new Rect ( 250,78, 100,28), "Bonus", guiSkin.FindStyle("arialbd16yellow"));
		GUI.Label( new Rect ( 360,78, 100,28), ""+gameGlobals.gameBonus,guiSkin.FindStyle("arialbd20white2"));
		
		GUI.Label( new Rect ( 225,142, 100,28), "TOTAL SCORE", guiSkin.FindStyle("arialbd16yellow"));
		GUI.Label( new Rect ( 355,142, 100,28), ""+gameGlobals.myTotalScore,guiSkin.FindStyle("arialbd28white"));
		
		GUI.Label( new Rect ( 283,182, 200,28), ""+GameCenterUtil.getInstance().getScoreSavedMessage() );
		
		// The rank is queried again on every GUI event; ranks other than 1 to 3 get no trophy.
		if(gameGlobals.myTeamRankAsString(isAmIEliminated)=="1"){
			GUI.Label( new Rect ( 25,70, firstPlaceTexture.width,firstPlaceTexture.height), firstPlaceTexture);
			
		}else if(gameGlobals.myTeamRankAsString(isAmIEliminated)=="2"){
			GUI.Label( new Rect ( 25,70, secondPlaceTexture.width,secondPlaceTexture.height), secondPlaceTexture);
		}else if(gameGlobals.myTeamRankAsString(isAmIEliminated)=="3"){
			GUI.Label( new Rect ( 25,70, thirdPlaceTexture.width,thirdPlaceTexture.height), thirdPlaceTexture);
		
		}
		
		// Opens an external web page in the browser and leaves the scene as it is.
		if(GUI.Button(new Rect ( 250f, 287f,240,30), string.Empty,guiSkin.FindStyle("jalderen"))) {
			Application.OpenURL("http://www.studio.example/");			
		}
		
		// Championship state is cleared before the menu loads, so the next championship starts
		// from reset data.
		if (GUI.Button(new Rect ( 15f, 265f, 130,50), string.Empty,guiSkin.FindStyle("continue")) || Input.GetButtonDown("Jump")) {
			gameGlobals.gChampGameContinue=false;
			gameGlobals.resetALLChampData();
			Application.LoadLevel("StartMenu");
		}
		
	
	}
	
	
	
	public void sendScore(){
		GameCenterUtil.getInstance().reportScore(gameGlobals.myTotalScore, "worldhummerfootball");
	}
}
