/*
 * Scores a finished match and shows its result screen. Start adds possession, goal and victory
 * points to the running total in GameGlobals and reports that total through GameCenterUtil. In
 * championship mode (gGameType 1) it also settles the other matches and checks for elimination.
 * OnGUI then redraws everything from those globals and picks the next scene from the game day and
 * the elimination flag.
 */
using UnityEngine;

public class ChampMatchFinishedScript : MonoBehaviour {
	public GUISkin guiSkin;
	public Texture2D backdrop;
	public Texture2D screenOver;
	public Texture2D textureEliminated;
	private GameGlobals gameGlobals;
	private bool isLoading = false;
	private bool isAmIEliminated = false;
	/// <summary>
	/// Share of possession from 0 to 1, set in Start; it scales the possession bonus and is shown
	/// as a percentage.
	/// </summary>
	private float posessionFactor = 0;
	
	// Use this for initialization
	void Start () {
		
		gameGlobals = (GameGlobals) FindObjectOfType (typeof(GameGlobals));
		// Lets the finals table's back button return here, since that button loads the scene named
		// in gTableCameFrom.
		gameGlobals.gTableCameFrom="champmatchfinished";
		
		// When both scores are zero the division would divide by zero, so the factor is forced to
		// 0 and the bonus becomes 0.
		if(gameGlobals.myMatchPosessionScore==0 && gameGlobals.opponentMatchPosessionScore==0){
			posessionFactor=0;
		}else{
			posessionFactor= gameGlobals.myMatchPosessionScore/ (gameGlobals.myMatchPosessionScore+gameGlobals.opponentMatchPosessionScore);
		}
		// In championship mode the flag is set true below, so a second Start after coming back
		// from the table does not add the points again while the flag stays set.
		if(!gameGlobals.isGameDayToIncreased ){
			gameGlobals.goldenWheelBonus = (long) (5000 * posessionFactor);
			gameGlobals.goalsScoredScore = gameGlobals.myMatchGoalScore * 1000; 
		
			// A win gives 10000, a draw 3000 and a loss nothing; a 2-1 win with a factor of 0.3
			// adds 1500 + 2000 + 10000 = 13500 to the total.
			if(gameGlobals.myMatchGoalScore > gameGlobals.opponentMatchGoalScore ){
				gameGlobals.victoryScore = 10000;
			}else if(gameGlobals.myMatchGoalScore == gameGlobals.opponentMatchGoalScore ){
				gameGlobals.victoryScore = 3000;
			}else{
				gameGlobals.victoryScore = 0;
			}
			gameGlobals.myTotalScore += (gameGlobals.goldenWheelBonus + gameGlobals.goalsScoredScore + gameGlobals.victoryScore);
			// Sent after the sum, so the leaderboard gets the new cumulative total.
			sendScore();
		}
		
		if(gameGlobals.gGameType==1){
			gameGlobals.calculateALLMatchScores();
			gameGlobals.isGameDayToIncreased=true;
		}
		// Read after the championship scores are calculated; an eliminated player has
		// gChampGameContinue cleared so the championship stops.
		isAmIEliminated= gameGlobals.amIEliminated();
		
		if(isAmIEliminated){
			gameGlobals.gChampGameContinue = false;
		}
	
	}
    
	
	void OnGUI () {
		
		// GUI.skin has to be set inside each OnGUI call for it to apply to the controls drawn
		// here.
		if (guiSkin) {
             GUI.skin = guiSkin;
        } else {
             Debug.Log("StartMenuGUI: GUI Skin object missing!");
        }
		// An empty label whose style background is the backdrop stretches that texture over the
		// whole 490x330 area.
		GUIStyle myStyle = new GUIStyle();
        myStyle.normal.background = backdrop;
		GUI.Label( new Rect ( 0, 0, 490,330), string.Empty ,myStyle);
		
	
		GUI.Label( new Rect ( 20, 40, 490,330), screenOver);
         
		GUI.Label( new Rect ( 252,11, 100,28), "Possession", guiSkin.FindStyle("arialbd16yellow"));
		GUI.Label( new Rect ( 233,24, 100,28), "Bonus", guiSkin.FindStyle("arialbd16yellow"));
		GUI.Label( new Rect ( 353,16, 100,28), ""+gameGlobals.goldenWheelBonus,guiSkin.FindStyle("arialbd20white2"));
		// Shows the factor as a whole percentage, truncated, so 0.337 shows as 33.
		GUI.Label( new Rect ( 415,16, 100,28), "(%"+(int) (100 * posessionFactor)+")",guiSkin.FindStyle("arialbd20white2"));
		
		GUI.Label( new Rect ( 266,74, 20,28), ""+gameGlobals.myMatchGoalScore, guiSkin.FindStyle("arialbd28white"));
		GUI.Label( new Rect ( 270,68, 100,28), "Goals",guiSkin.FindStyle("arialbd16yellow"));
		GUI.Label( new Rect ( 275,81, 100,28), "Scored", guiSkin.FindStyle("arialbd16yellow"));
		GUI.Label( new Rect ( 370,74, 100,28), ""+gameGlobals.goalsScoredScore, guiSkin.FindStyle("arialbd20white2"));
		
		GUI.Label( new Rect ( 234,132, 100,28), "Victory", guiSkin.FindStyle("arialbd16yellow"));
		GUI.Label( new Rect ( 370,132, 100,28), ""+gameGlobals.victoryScore ,guiSkin.FindStyle("arialbd20white2"));
		
		GUI.Label( new Rect ( 233,197, 100,28), "Total Score",guiSkin.FindStyle("arialbd20yellow"));
		GUI.Label( new Rect ( 353,195, 100,28), ""+gameGlobals.myTotalScore ,guiSkin.FindStyle("arialbd28white"));
		// Empty until GameCenterUtil gets the submit-success event; because OnGUI redraws on every
		// GUI event, the message appears without further action here.
		GUI.Label( new Rect ( 283,220, 100,28), ""+GameCenterUtil.getInstance().getScoreSavedMessage() ,guiSkin.FindStyle("finalstable11"));
		
		GUI.Label( new Rect ( 47,20, 50,30), gameGlobals.smallFlagtextures[gameGlobals.gMyTeamId]	);
		GUI.Label( new Rect ( 167,20, 50,30), gameGlobals.smallFlagtextures[gameGlobals.gOppTeamId]	  );
		
		GUI.Label( new Rect ( 40,82, 50,50), ""+gameGlobals.myMatchGoalScore, guiSkin.FindStyle("arialbd48white"));
		
		GUI.Label( new Rect ( 100,82, 50,50), "-",guiSkin.FindStyle("arialbd48white"));
		GUI.Label( new Rect ( 162,82, 50,50), ""+gameGlobals.opponentMatchGoalScore,guiSkin.FindStyle("arialbd48white"));
		
		GUI.Label( new Rect ( 13,112, 100,50), gameGlobals.gTeamList[gameGlobals.gMyTeamId].longName, guiSkin.FindStyle("arialbd16yellow"));
		GUI.Label( new Rect ( 133,112, 100,50), gameGlobals.gTeamList[gameGlobals.gOppTeamId].longName, guiSkin.FindStyle("arialbd16yellow"));
		
		// Days before 4 show the day name with its number, day 4 shows both shifted left, and
		// later days show only the name.
		if(gameGlobals.gGameDay < 4){
			GUI.Label( new Rect ( 70,182, 76,58), gameGlobals.getGameDayName(),guiSkin.FindStyle("arialbd28yellow"));
			GUI.Label( new Rect ( 125,193, 76,58), gameGlobals.getGameDayNameNumber(),guiSkin.FindStyle("arialbd48yellow"));
		}else if(gameGlobals.gGameDay == 4 ){
			GUI.Label( new Rect ( 40,182, 76,58), gameGlobals.getGameDayName(),guiSkin.FindStyle("arialbd28yellow"));
			GUI.Label( new Rect ( 95,193, 76,58), gameGlobals.getGameDayNameNumber(),guiSkin.FindStyle("arialbd48yellow"));
		
		}else{
			GUI.Label( new Rect ( 70,182, 76,58), gameGlobals.getGameDayName(),guiSkin.FindStyle("arialbd28yellow"));
			
		}
		
		
		
		
		if(isAmIEliminated && gameGlobals.gGameDay < 7  ){
			GUI.Label( new Rect ( 170,240, textureEliminated.width,textureEliminated.height), textureEliminated);
		}
		
			
		
		// The table button exists only in championship mode; days before 4 open the group table
		// and later days open the finals bracket.
		if (gameGlobals.gGameType == 1 && GUI.Button(new Rect ( 00f, 265f, 130,50), string.Empty,guiSkin.FindStyle("table"))) {
			if(gameGlobals.gGameDay < 4){
				Application.LoadLevel ("table");
			}else{
				Application.LoadLevel ("finals_table");
				
			}
		}

		if(GUI.Button(new Rect ( 350f, 265f, 130,50), string.Empty,guiSkin.FindStyle("menu"))) {
			Application.LoadLevel("StartMenu");
		}	
		// Pressing the Jump button also goes on; one held from the match does not.
		if (GUI.Button(new Rect (185f, 265f,130,50), string.Empty,guiSkin.FindStyle("continue"))  || Input.GetButtonDown("Jump")) {
			// Branches are tried in order: day 3 always opens the group results, day 7 opens the
			// championship end only if the player is still in, day 8 always does, and earlier days
			// go to the next briefing if the player is still in; anything else, such as
			// elimination on day 5, ends the championship.
			if (gameGlobals.gGameDay == 3 ) {
				Application.LoadLevel ("groupsfinishedtable");
			}else if ( !isAmIEliminated && gameGlobals.gGameDay == 7){
				Application.LoadLevel ("championshipgamefinished");
			}else if ( gameGlobals.gGameDay == 8){
				Application.LoadLevel ("championshipgamefinished");	
			}else if (!isAmIEliminated && gameGlobals.gGameDay < 7){
				Application.LoadLevel("briefing");
			}else{
				gameGlobals.gChampGameContinue = false;
				Application.LoadLevel("StartMenu");
				
			}
			
		}
	
	}
	public void sendScore(){
		GameCenterUtil.getInstance().reportScore(gameGlobals.myTotalScore, "worldhummerfootball");
	}
	
}
