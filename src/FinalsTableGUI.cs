/*
 * Draws the knockout bracket from the round lists in GameGlobals: round of 16, quarter finals,
 * semi finals, third-place match and final. Each match holds two teams, their scores and a status.
 * Each round loop places names from a left offset, a column step and a row, and splits its list so
 * the first half runs along the top and the second half along the bottom. The player's team is
 * drawn in a yellow style, and scores appear only for matches whose status is 1. The back button
 * returns to the scene recorded in gTableCameFrom.
 */
using UnityEngine;

public class FinalsTableGUI : MonoBehaviour {
	public GUISkin guiSkin;
	public Texture2D backdrop;
	public Texture2D screenOver;
	private GameGlobals gameGlobals;
	private bool isAmIEliminated = false;
	
	// Use this for initialization
	void Start () {
		
		gameGlobals = (GameGlobals) FindObjectOfType (typeof(GameGlobals));
		isAmIEliminated = gameGlobals.amIEliminated();
	}
	
	void OnGUI () {
		
		
		
		if (guiSkin) {
             GUI.skin = guiSkin;
        } else {
             Debug.Log("StartMenuGUI: GUI Skin object missing!");
        }
		
		GUIStyle myStyle = new GUIStyle();
        
		myStyle.normal.background = backdrop;
		GUI.Label( new Rect ( 0, 0, 490,330), string.Empty, myStyle);
		
		
		
		// Day 4 shows the day name with its number; other days show the name alone.
		if(gameGlobals.gGameDay == 4){
			GUI.Label(new Rect ( 20, 115, 76, 58),gameGlobals.getGameDayName(),guiSkin.FindStyle("arialbd16yellow"));
			GUI.Label(new Rect ( 68, 114, 76, 58),gameGlobals.getGameDayNameNumber(),guiSkin.FindStyle("arialbd28yellow"));
		
		}else{
			GUI.Label(new Rect ( 60, 115, 76, 58),gameGlobals.getGameDayName(),guiSkin.FindStyle("arialbd16yellow"));
		
		}
		
		
		string cssName="finalstable10";
		
		// Round of 16 layout: sirinlik is the column step, sagaKaydir the left offset, carpan the
		// column index and yukariAsagi the row; each match takes one column, with team2 drawn 22
		// px below team1.
		int sirinlik = 131;
		int sagaKaydir=48;
		int carpan = 0;
		int yukariAsagi=16;
		for (int i=0; i< gameGlobals.gRound16MatchList.Length ; i++){
			// Once i%4 is 2 the offset drops to 21 and stays there until the half-way reset; with
			// eight matches the columns land at x 48, 179, 283 and 414.
			if(i%4==2){
				sagaKaydir =21;
			}
			// The second half of the list starts again at the left, on the lower row at y 235.
			if(i==gameGlobals.gRound16MatchList.Length/2) {
				yukariAsagi = 235;
			 	sagaKaydir = 48;
			 	carpan = 0;
			
			}
			// Even-indexed matches put their scores 57 px right of the names, odd ones 59 px left.
			int skorKaydir = 57;
			
			if(i%2==1){
				skorKaydir=-59;
			}
			
			if(gameGlobals.gRound16MatchList[i].team1.id == gameGlobals.gMyTeamId)	{
				cssName="finalstable10yellow";
			}else{
				cssName="finalstable10";
			}
			
			GUI.Label( new Rect ( sagaKaydir+(sirinlik*(carpan)), yukariAsagi, 16, 16), gameGlobals.gRound16MatchList[i].team1.longName, guiSkin.FindStyle(cssName));
			if(gameGlobals.gRound16MatchList[i].status == 1){
				GUI.Label( new Rect ( sagaKaydir+(sirinlik*(carpan))+skorKaydir, yukariAsagi, 16, 16), ""+gameGlobals.gRound16MatchList[i].team1Score,guiSkin.FindStyle("finalstable10"));
			}
			if(gameGlobals.gRound16MatchList[i].team2.id == gameGlobals.gMyTeamId)	{
					cssName="finalstable10yellow";
			}else{
					cssName="finalstable10";
			}
			GUI.Label( new Rect ( sagaKaydir+(sirinlik*(carpan)), yukariAsagi+22, 16, 16), gameGlobals.gRound16MatchList[i].team2.longName, guiSkin.FindStyle(cssName));
			if(gameGlobals.gRound16MatchList[i].status == 1){
				
				GUI.Label( new Rect ( sagaKaydir+(sirinlik*(carpan))+skorKaydir, yukariAsagi+22, 16, 16), ""+gameGlobals.gRound16MatchList[i].team2Score,guiSkin.FindStyle("finalstable10"));
			}
			carpan ++;
		}
		
		
		carpan = 0;
		
		sirinlik = 110;
		sagaKaydir=58;
		
		// Quarter finals give each team its own column, 110 px apart on one row, so carpan
		// advances twice per match.
		yukariAsagi=61;
		int aLoop = 15;
		// Later rounds are drawn only once their list exists, so a table opened before the quarter
		// finals shows just the round of 16.
		if(gameGlobals.gQuarterFinalsMatchList != null){
			for (int i=0; i< gameGlobals.gQuarterFinalsMatchList.Length ; i++){
			
				// Odd matches shift to offset 73; with four matches the team columns fall at x 58,
				// 168, 293 and 403.
				if(i%2==1){
					sagaKaydir =73;
				}			
				if(i==gameGlobals.gQuarterFinalsMatchList.Length/2) {
						 yukariAsagi = 213;
						 sagaKaydir = 58;
						 // Scores in the lower half sit 15 px above the names instead of below.
						 aLoop =-15; 
						 carpan = 0;
			
				}
					// Declared inside the loop, so team1's score always starts at +35 before
					// team2's switches to -36.
					int skorKaydir2 = 35;
				if(gameGlobals.gQuarterFinalsMatchList[i].team1.id == gameGlobals.gMyTeamId)	{
					cssName="finalstable11yellow";
				}else{
					cssName="finalstable11";
				}
				GUI.Label( new Rect ( sagaKaydir+(sirinlik*(carpan)), yukariAsagi, 16, 16), gameGlobals.gQuarterFinalsMatchList[i].team1.longName, guiSkin.FindStyle(cssName));
				if(gameGlobals.gQuarterFinalsMatchList[i].status == 1){
					GUI.Label( new Rect ( sagaKaydir+(sirinlik*(carpan))+skorKaydir2, yukariAsagi+aLoop, 16, 16), ""+gameGlobals.gQuarterFinalsMatchList[i].team1Score,guiSkin.FindStyle("finalstable11"));
				}
				carpan ++;
				skorKaydir2 =-36;
				
				if(gameGlobals.gQuarterFinalsMatchList[i].team2.id == gameGlobals.gMyTeamId)	{
					cssName="finalstable11yellow";
				}else{
					cssName="finalstable11";
				}
				GUI.Label( new Rect ( sagaKaydir+(sirinlik*(carpan)), yukariAsagi, 16, 16), gameGlobals.gQuarterFinalsMatchList[i].team2.longName, guiSkin.FindStyle(cssName));
				if(gameGlobals.gQuarterFinalsMatchList[i].status == 1){
					GUI.Label( new Rect ( sagaKaydir+(sirinlik*(carpan))+skorKaydir2, yukariAsagi+aLoop, 16, 16),  ""+ gameGlobals.gQuarterFinalsMatchList[i].team2Score,guiSkin.FindStyle("finalstable11"));
				}
				carpan ++;
			}
		}
		
		// Semi finals use a 235 px step, so team1 sits at x 114 and team2 at 349; scores sit 14 px
		// below the names on the top row and 14 px above on the bottom row.
		sirinlik = 235;
		sagaKaydir = 114;
		carpan = 0;
		yukariAsagi = 93;
		aLoop =14;
		
		
		if(gameGlobals.gSemiFinalsMatchList != null){
			for (int i=0; i< gameGlobals.gSemiFinalsMatchList.Length ; i++){
			
			// For an even count this is true from the second half on; with two matches the second
			// one moves to y 182.
			if(i> gameGlobals.gSemiFinalsMatchList.Length/2-1) {
				 yukariAsagi = 182;
			 	sagaKaydir = 114;
			 	aLoop =-14;
			 	carpan = 0;
			}
				int skorKaydir3 = 93;
				if(gameGlobals.gSemiFinalsMatchList[i].team1.id == gameGlobals.gMyTeamId)	{
						cssName="finalstable11yellow";
				}else{
						cssName="finalstable11";
				}
				GUI.Label( new Rect ( sagaKaydir+(sirinlik*(carpan)), yukariAsagi, 16, 16), gameGlobals.gSemiFinalsMatchList[i].team1.longName, guiSkin.FindStyle(cssName));
				if(gameGlobals.gSemiFinalsMatchList[i].status == 1){
					GUI.Label( new Rect ( sagaKaydir+(sirinlik*(carpan))+skorKaydir3, yukariAsagi+aLoop, 16, 16), ""+gameGlobals.gSemiFinalsMatchList[i].team1Score,guiSkin.FindStyle("finalstable11"));
				}
				carpan ++;
				skorKaydir3 =-100;
				if(gameGlobals.gSemiFinalsMatchList[i].team2.id == gameGlobals.gMyTeamId)	{
						cssName="finalstable11yellow";
				}else{
						cssName="finalstable11";
				}
				GUI.Label( new Rect ( sagaKaydir+(sirinlik*(carpan)), yukariAsagi, 16, 16), gameGlobals.gSemiFinalsMatchList[i].team2.longName, guiSkin.FindStyle(cssName));
				if(gameGlobals.gSemiFinalsMatchList[i].status == 1){
					GUI.Label( new Rect ( sagaKaydir+(sirinlik*(carpan))+skorKaydir3, yukariAsagi+aLoop, 16, 16), ""+gameGlobals.gSemiFinalsMatchList[i].team2Score,guiSkin.FindStyle("finalstable11"));
				}
				carpan ++;
				
			}
			
		}
		
		// Here sagaKaydir serves as the y position: the third-place pair sits at y 124 and 150 at
		// fixed x, with names at 423 and scores at 362.
		sagaKaydir = 124;

		if(gameGlobals.g3rdFinalsMatchList != null){
			for (int i=0; i< gameGlobals.g3rdFinalsMatchList.Length ; i++){
			
				
				if(gameGlobals.g3rdFinalsMatchList[i].team1.id == gameGlobals.gMyTeamId)	{
						cssName="finalstable11yellow";
				}else{
						cssName="finalstable11";
				}
				GUI.Label( new Rect (423, sagaKaydir, 16, 16), gameGlobals.g3rdFinalsMatchList[i].team1.longName, guiSkin.FindStyle(cssName));
				if(gameGlobals.g3rdFinalsMatchList[i].status == 1){
					GUI.Label( new Rect ( 362, sagaKaydir, 16, 16), ""+gameGlobals.g3rdFinalsMatchList[i].team1Score,guiSkin.FindStyle("finalstable11"));
				}
				if(gameGlobals.g3rdFinalsMatchList[i].team2.id == gameGlobals.gMyTeamId)	{
						cssName="finalstable11yellow";
				}else{
						cssName="finalstable11";
				}
				GUI.Label( new Rect ( 423, sagaKaydir+26, 16, 16), gameGlobals.g3rdFinalsMatchList[i].team2.longName, guiSkin.FindStyle(cssName));
				if(gameGlobals.g3rdFinalsMatchList[i].status == 1){
					GUI.Label( new Rect ( 362, sagaKaydir+26, 16, 16), ""+gameGlobals.g3rdFinalsMatchList[i].team2Score,guiSkin.FindStyle("finalstable11"));
				}
				
			}
		}
		sirinlik = 50;
		sagaKaydir = 124;
		
		// The final uses the same rows as the third-place match, with names at x 229 and scores at
		// 289.
		if(gameGlobals.gFinalsMatchList != null){
			for (int i=0; i< gameGlobals.gFinalsMatchList.Length ; i++){
			
				
				if(gameGlobals.gFinalsMatchList[i].team1.id == gameGlobals.gMyTeamId)	{
						cssName="finalstable11yellow";
				}else{
						cssName="finalstable11";
				}
				GUI.Label( new Rect ( 229, sagaKaydir, 16, 16), gameGlobals.gFinalsMatchList[i].team1.longName, guiSkin.FindStyle(cssName));
				if(gameGlobals.gFinalsMatchList[i].status == 1){
					GUI.Label( new Rect ( 289, sagaKaydir, 16, 16), ""+gameGlobals.gFinalsMatchList[i].team1Score,guiSkin.FindStyle("finalstable11"));
				}
				if(gameGlobals.gFinalsMatchList[i].team2.id == gameGlobals.gMyTeamId)	{
						cssName="finalstable11yellow";
				}else{
						cssName="finalstable11";
				}
				
				GUI.Label( new Rect ( 229, sagaKaydir+26, 16, 16), gameGlobals.gFinalsMatchList[i].team2.longName, guiSkin.FindStyle(cssName));
				if(gameGlobals.gFinalsMatchList[i].status == 1){
					GUI.Label( new Rect ( 289, sagaKaydir+26, 16, 16), ""+gameGlobals.gFinalsMatchList[i].team2Score,guiSkin.FindStyle("finalstable11"));
				}
				
			}
		}
		
		// Returns to whichever scene set gTableCameFrom, such as the match-finished screen, which
		// stores "champmatchfinished".
		if(GUI.Button(new Rect ( 00f, 270f, 130,50), string.Empty,guiSkin.FindStyle("back"))) {
			Application.LoadLevel(gameGlobals.gTableCameFrom);
		}
		
	}
}
