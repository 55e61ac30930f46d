/*
 * Shows a group-stage standings board. Start opens on the player's own group, builds its four-team
 * table and notes elimination. OnGUI draws the sorted rows, the group's matches with scores once
 * played, arrows that cycle groups 1 to 8 and rebuild the table, and a back button. Positions are
 * fixed pixel values and are not scaled by gScreenSize.
 */
using UnityEngine;

using Prime31;

public class TableGUI : MonoBehaviour
{
	
	//objects
	public GUISkin guiSkin;	
    private GameGlobals gameGlobals;
	
	//Int	
	private int selectedGroupID;
		
	//Bool
	private bool isAmIEliminated = false;
	
	//string
	private string selectedGroupName = string.Empty;
	
	public TeamObject[] tableTeamList; 
	
	public Texture2D backdrop;
	public Texture2D screenOver;
	public Texture2D textureEliminated;

	void Start()
	{
		gameGlobals = (GameGlobals)GameObject.FindObjectOfType(typeof(GameGlobals));	
				
		// The player's team is found by indexing gTeamList with gMyTeamId, and its group number
		// becomes the first group shown.
		selectedGroupID = gameGlobals.gTeamList[gameGlobals.gMyTeamId].group;		
		fillTableTeamList(selectedGroupID);		
		isAmIEliminated = gameGlobals.amIEliminated();
		
	}

	
	/// <summary>
	/// The label comes from groupId, but the filter reads the selectedGroupID field; every caller
	/// passes that same field. The group must hold exactly four teams, because a fifth would
	/// overrun unSortedList.
	/// </summary>
	void fillTableTeamList(int groupId)
	{
		
		
	
		if(groupId == 1)
		{
			selectedGroupName = "GROUP A";
		}
		else if(groupId == 2)
		{			
			selectedGroupName = "GROUP B";
		}
		else if(groupId == 3)
		{			
			selectedGroupName = "GROUP C";
		}
		else if(groupId == 4)
		{
			selectedGroupName = "GROUP D";		
		}
		else if(groupId == 5)
		{			
			selectedGroupName = "GROUP E";
		}
		else if(groupId == 6)
		{			
			selectedGroupName = "GROUP F";
		}
		else if(groupId == 7)
		{			
			selectedGroupName = "GROUP G";
		}
		else if(groupId == 8)
		{
			selectedGroupName = "GROUP H";		
		}
		
		TeamObject[] unSortedList = new TeamObject[4];
		
		int counter = 0;
		for( int t = 0 ; t < gameGlobals.gTeamList.Length ; t++ )
		{
			
			if(gameGlobals.gTeamList[t].group == selectedGroupID)
			{
				unSortedList[counter] = gameGlobals.gTeamList[t] ;
				counter ++;
			}		
		}
		
		
		tableTeamList = new TeamObject[4]; 
		// A team's rank counts the teams ahead of it: more points; or equal points and a better
		// goal difference (f minus a); or a full tie with a lower list index. For example, with
		// points 6, 4, 4 and 1, where the two 4s have differences 3 and 2, the ranks are 0, 1, 2
		// and 3. Each rank is unique, so every slot gets filled.
		for(int i = 0 ; i < unSortedList.Length ; i++)
		{
			int rank =0;
			for(int j = 0 ; j < unSortedList.Length ; j++)
			{
				if(i!=j)
				{
					if(unSortedList[i].pts < unSortedList[j].pts)
					{
						rank ++;
					}
					else if(unSortedList[i].pts == unSortedList[j].pts)
					{
						if(unSortedList[i].f - unSortedList[i].a <  unSortedList[j].f - unSortedList[j].a)
						{
							rank ++;
						}
						else if(unSortedList[i].f - unSortedList[i].a ==  unSortedList[j].f - unSortedList[j].a)
						{
							if(i > j)
							{
								rank ++;
								
							}						
			
						}
					}
				}
			}
			// groupRank is written onto the TeamObject shared with gTeamList.
			unSortedList[i].groupRank =rank;
			tableTeamList[rank] = unSortedList[i];
		}
	
	}
	
	
	private void OnGUI()
	{
		
		if(guiSkin) {
			GUI.skin = guiSkin;
		}
		else {
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		}
		
		
		GUIStyle TableboardStyle = new GUIStyle();
		TableboardStyle.normal.background = backdrop;
		
		// board bg
		GUI.Label(new Rect(0,0,490,330), string.Empty, TableboardStyle);
		
		//match day
		
		GUI.Label(new Rect(10,170,76,58),gameGlobals.getGameDayName(),  guiSkin.FindStyle("arialbd28yellow"));
		GUI.Label(new Rect(68,178,76,58),gameGlobals.getGameDayNameNumber(), guiSkin.FindStyle("arialbd48yellow"));
		
		if(isAmIEliminated)
		{
			// The elimination badge is drawn at the texture's own pixel size.
			GUI.Label(new Rect(10,240,textureEliminated.width,textureEliminated.height), textureEliminated); 
		}
		
		
		//Group Table		
		int b = 15;
		int yPos = 36;
		int rank = 0 ;
		// rank stays 0, so spacing comes only from yPos: rows sit at 36, 62, 88 and 114. The
		// columns are points, won, draw, lost, for, against and difference.
		for(int i = 0 ;i < tableTeamList.Length ; i++)
		{
			
			GUI.Label(new Rect(25,yPos + b*rank,276,28), tableTeamList[i].longName, guiSkin.FindStyle("tableArail11white"));
			GUI.Label(new Rect(225,yPos + b*rank,76,28), tableTeamList[i].pts + "", guiSkin.FindStyle("tableArail12white"));
			GUI.Label(new Rect(268,yPos + b*rank,76,28), tableTeamList[i].won + "", guiSkin.FindStyle("tableArail12white"));
			GUI.Label(new Rect(307,yPos + b*rank,76,28), tableTeamList[i].draw + "", guiSkin.FindStyle("tableArail12white"));
			GUI.Label(new Rect(347,yPos + b*rank,76,28), tableTeamList[i].lost + "", guiSkin.FindStyle("tableArail12white"));
			GUI.Label(new Rect(386,yPos + b*rank,76,28), tableTeamList[i].f + "", guiSkin.FindStyle("tableArail12white"));
			GUI.Label(new Rect(428,yPos + b*rank,76,28), tableTeamList[i].a + "", guiSkin.FindStyle("tableArail12white"));
			GUI.Label(new Rect(463,yPos + b*rank,76,28), (tableTeamList[i].f - tableTeamList[i].a) + "", guiSkin.FindStyle("tableArail12white"));

			yPos += 26;
		}
	
		
		//Group matches
		
		//all Texts of Group
		int a = 25;
		int yPosMatch = 138;
		int rankNum = 0;
		
		//Fill matches
		for(int i = 0 ; i < gameGlobals.gGroupMatchList.Length  ; i++)
		{
			
			// Only matches of the selected group are listed, one every 25 pixels from 138 down.
			// Scores and the dash appear only for status 1.
			if(gameGlobals.gGroupMatchList[i].whichGroup == selectedGroupID)
			{
				
				GUI.Label(new Rect(195,yPosMatch + a*rankNum,176,28), gameGlobals.gGroupMatchList[i].team1.longName, guiSkin.FindStyle("tableArail11white"));
				if(gameGlobals.gGroupMatchList[i].status == 1)
				GUI.Label(new Rect(420,yPosMatch + a*rankNum,56,28), gameGlobals.gGroupMatchList[i].team1Score + "", guiSkin.FindStyle("tableArail12white"));
				if(gameGlobals.gGroupMatchList[i].status == 1)
				GUI.Label(new Rect(442,yPosMatch + a*rankNum,56,28), "-", guiSkin.FindStyle("tableArail12white"));
				GUI.Label(new Rect(300,yPosMatch + a*rankNum,176,28), gameGlobals.gGroupMatchList[i].team2.longName, guiSkin.FindStyle("tableArail11white"));
				if(gameGlobals.gGroupMatchList[i].status == 1)
				GUI.Label(new Rect(460,yPosMatch + a*rankNum,56,28), gameGlobals.gGroupMatchList[i].team2Score + "", guiSkin.FindStyle("tableArail12white"));
				
				rankNum++;
				
			}
		}
		
		
		
		GUI.Label(new Rect(57,7,76,28), selectedGroupName, guiSkin.FindStyle("arialbd20white2"));
		
		//Buttons
		if( GUI.Button(new Rect(161,6,35,35), string.Empty,guiSkin.FindStyle("arrowright")) )
		{

			// Group 8 wraps to 1, and the table is rebuilt at once for the next draw.
			if(selectedGroupID < 8)
			{				
				selectedGroupID ++ ;
			}
			else
			{
				selectedGroupID = 1;
			}

			fillTableTeamList(selectedGroupID);
		}
		
		if( GUI.Button(new Rect(17,6,35,35), string.Empty,guiSkin.FindStyle("arrowleft")) )
		{

			// Group 1 wraps back to 8.
			if(selectedGroupID > 1)
			{		
				selectedGroupID -- ;
			}
			else
			{
				selectedGroupID = 8;
			}
			fillTableTeamList(selectedGroupID);
		}
		
		
		if(GUI.Button(new Rect (0, 265, 130, 50), string.Empty ,guiSkin.FindStyle("back")))
		{
			// Returns to the scene whose name is stored in gTableCameFrom.
			Application.LoadLevel(gameGlobals.gTableCameFrom);
		}
	}

	
}
