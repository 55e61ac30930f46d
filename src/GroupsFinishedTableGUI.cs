/*
 * Shows a group-stage table during a championship. Start takes the group of the player's own team,
 * builds that group's sorted table and caches whether the player is eliminated. OnGUI draws the
 * table, and its arrow buttons cycle through groups 1 to 8 by rebuilding the table. On continue,
 * an eliminated player's championship is reset and the start menu loads; otherwise the briefing
 * scene loads.
 */
using UnityEngine;

public class GroupsFinishedTableGUI : MonoBehaviour {
	
	public GUISkin guiSkin;
	public Texture2D backdrop;
	public Texture2D screenOver;
	GameGlobals gameGlobals;
	/// <summary>
	/// Group number from 1 to 8; fillTableTeamList filters on this field, so it must hold the
	/// wanted group before that call.
	/// </summary>
	int selectedGroupID;
	string selectedGroupName = string.Empty;
	
	public Texture2D textureEliminated;
	bool isAmIEliminated;
	
	public TeamObject[] tableTeamList;
	
	void Start () {
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));
		
		selectedGroupID = gameGlobals.gTeamList[gameGlobals.gMyTeamId].group;
		fillTableTeamList(selectedGroupID);
		
		// Computed once here, so the result stays the same while this screen is open.
		isAmIEliminated = gameGlobals.amIEliminated();
	}
	
	/// <summary>
	/// This variant fills the table unsorted; nothing calls it.
	/// </summary>
	void fillTableTeamListUnsorted(int groupId){
		
		//get the team in the target group. This is for fetching all teams.
		//then filter target group teams out of the all team list into the left over list.
		
		TeamObject[] targetGroupTemList = new TeamObject[4];
		int j=0;
		
		tableTeamList = new TeamObject[4];
		
		for(int i=0;i<gameGlobals.gTeamList.Length;i++){
			if(gameGlobals.gTeamList[i].group == selectedGroupID){
				tableTeamList[j] = gameGlobals.gTeamList[i];
				j++;
			}
		}
	}
	
	
	/// <summary>
	/// Names the group, collects the teams of selectedGroupID in team-list order, then places each
	/// team at its rank. The group must hold exactly four teams to fill the four slots.
	/// </summary>
	void fillTableTeamList(int groupId){
		
		if(groupId == 1){
			selectedGroupName = "GROUP A";
		}else if(groupId == 2){
			selectedGroupName = "GROUP B";
		}else if(groupId == 3){
			selectedGroupName = "GROUP C";
		}else if(groupId == 4){
			selectedGroupName = "GROUP D";
		}else if(groupId == 5){
			selectedGroupName = "GROUP E";
		}else if(groupId == 6){
			selectedGroupName = "GROUP F";
		}else if(groupId == 7){
			selectedGroupName = "GROUP G";
		}else if(groupId == 8){
			selectedGroupName = "GROUP H";
		}
		
		
		//get the team in the target group. This is for fetching all teams.
		//then filter target group teams out of the all team list into the left over list.
		
		TeamObject[] targetGroupTemList = new TeamObject[4];
		int j=0;
		
		for(int i=0;i<gameGlobals.gTeamList.Length;i++){
			if(gameGlobals.gTeamList[i].group == selectedGroupID){
				targetGroupTemList[j] = gameGlobals.gTeamList[i];
				j++;
			}
		}
		
		tableTeamList = new TeamObject[4];
		
		//sort table highest to lowest
		for(int i=0;i<targetGroupTemList.Length;i++){
			 // A team's rank counts the teams ahead of it: those with more points, those with
			 // equal points and a better goal difference (f minus a), and full ties with a lower
			 // list index. The index tie-break makes every rank distinct, so each slot gets
			 // exactly one team. Example: points 6,3,6,1 with differences +2,0,+1,-3 give ranks
			 // 0,2,1,3.
			 int rank = 0;
               for (int k = 0; k < targetGroupTemList.Length; k++){
				if(i != k){
                   if(targetGroupTemList[i].pts < targetGroupTemList[k].pts){
                        rank += 1;
					}else if(targetGroupTemList[i].pts == targetGroupTemList[k].pts){
						if(targetGroupTemList[i].f-targetGroupTemList[i].a < targetGroupTemList[k].f-targetGroupTemList[k].a){
					           rank += 1;		
						}else if(targetGroupTemList[i].f-targetGroupTemList[i].a == targetGroupTemList[k].f-targetGroupTemList[k].a &&
							i>k){
						   rank += 1;		
                        }
					}
				}
               }
			   
			   // The rank is stored on the team entry as groupRank and also used as that team's
			   // row in tableTeamList.
			   targetGroupTemList[i].groupRank = rank;
               tableTeamList[rank] = targetGroupTemList[i];
		}
		
	}
	
	void OnGUI () {
		if (guiSkin) {
			GUI.skin = guiSkin;
		} else {
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		}
		
		GUIStyle s3 = new GUIStyle();
		s3.normal.background = backdrop;
		// The backdrop is the background of a new style, stretched to a fixed 490 by 330 area;
		// positions on this screen are fixed pixels and are not scaled.
		GUI.Label(new Rect(0, 0, 490 , 330), "",s3);
		
		//time and date
		GUI.Label(new Rect(10,170,76,58),gameGlobals.getGameDayName(),guiSkin.FindStyle("arialbd28yellow"));
		GUI.Label(new Rect(68,178,76,58),gameGlobals.getGameDayNameNumber(),guiSkin.FindStyle("arialbd48yellow"));
		
		GUI.Label(new Rect(57,7,76,28),selectedGroupName,guiSkin.FindStyle("arialbd20white2"));
		
		
		if(isAmIEliminated){
			GUI.Label(new Rect(10,240,textureEliminated.width,textureEliminated.height),textureEliminated);
		}
						
		// Because j stays 0, the 26-pixel step added to tableStartY spaces the rows; the first
		// half of the table, the top two rows, uses the yellow styles.
		int tableYDelta = 15;
		int tableStartY = 36;
		int j=0;
		for(int i=0;i<tableTeamList.Length;i++){
			string bigOneString = "tableArail11white";
			if(i < tableTeamList.Length/2){
				bigOneString = "tableArail11yellow";
			}
			
			string bigOneScoreString = "tableArail11white";
			if(i < tableTeamList.Length/2){
				bigOneString = "tableArail11yellow";
				bigOneScoreString = "tableArail12yellow";
			}
			GUI.Label(new Rect(25,tableStartY+tableYDelta*j,276,28),tableTeamList[i].longName,guiSkin.FindStyle(bigOneString));
			GUI.Label(new Rect(225,tableStartY+tableYDelta*j,76,28),""+tableTeamList[i].pts,guiSkin.FindStyle(bigOneScoreString));
			GUI.Label(new Rect(268,tableStartY+tableYDelta*j,76,28),""+tableTeamList[i].won,guiSkin.FindStyle(bigOneScoreString));
			GUI.Label(new Rect(307,tableStartY+tableYDelta*j,76,28),""+tableTeamList[i].draw,guiSkin.FindStyle(bigOneScoreString));
			GUI.Label(new Rect(347,tableStartY+tableYDelta*j,76,28),""+tableTeamList[i].lost,guiSkin.FindStyle(bigOneScoreString));
			GUI.Label(new Rect(386,tableStartY+tableYDelta*j,76,28),""+tableTeamList[i].f,guiSkin.FindStyle(bigOneScoreString));
			GUI.Label(new Rect(428,tableStartY+tableYDelta*j,76,28),""+tableTeamList[i].a,guiSkin.FindStyle(bigOneScoreString));
			GUI.Label(new Rect(466,tableStartY+tableYDelta*j,76,28),""+(tableTeamList[i].f-tableTeamList[i].a),guiSkin.FindStyle(bigOneScoreString));
			tableStartY += 26;
		}
		
		// Draws the same team names a second time, 29 pixels apart from y 142, with the top two in
		// yellow.
		tableYDelta = 17;
		tableStartY = 142;
		for(int i=0;i<tableTeamList.Length;i++){
			if(i<2){
				GUI.Label(new Rect(195,tableStartY+tableYDelta*j,176,20),tableTeamList[i].longName,guiSkin.FindStyle("tableArail11yellow"));
			}else{
				GUI.Label(new Rect(195,tableStartY+tableYDelta*j,176,20),tableTeamList[i].longName,guiSkin.FindStyle("tableArail11white"));
			}
			tableStartY += 29;
		}

		if(GUI.Button(new Rect(161,6, 35, 35),"",guiSkin.FindStyle("arrowright"))) {					
			// The group arrows wrap around: right from 8 goes to 1, and left from 1 goes to 8.
			if(selectedGroupID <8){
				selectedGroupID++;
			}else{
				selectedGroupID = 1;
			}
			fillTableTeamList(selectedGroupID);
		}
		
		if(GUI.Button(new Rect(17,6, 35, 35),"",guiSkin.FindStyle("arrowleft"))) {
			if(selectedGroupID >1){
				selectedGroupID--;
			}else{
				selectedGroupID = 8;
			}
			fillTableTeamList(selectedGroupID);
		}
		
		// Pressing the Jump button also goes on; one held from the match does not.
		if(GUI.Button(new Rect(165,265,130,50),"",guiSkin.FindStyle("continue"))|| Input.GetButtonDown("Jump")) {					
			// For an eliminated player the continue flag is cleared and all championship data is
			// reset before the start menu loads.
			if(isAmIEliminated){
				gameGlobals.gChampGameContinue = false;
				gameGlobals.resetALLChampData();
				Application.LoadLevel("StartMenu");
			}else{
				Application.LoadLevel("briefing");
			}
			
		}
	}
}
