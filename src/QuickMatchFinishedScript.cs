/*
 * Shows the quick-match result over a backdrop stretched into a fixed 490 by 330 area. Both teams'
 * small flags, the final score and the long team names come from GameGlobals, indexed by the
 * player's and the opponent's team ids. The continue button, or a Jump press made on this screen,
 * returns to the start menu.
 */
using UnityEngine;

public class QuickMatchFinishedScript : MonoBehaviour {
	
	public GUISkin guiSkin;
	public Texture2D backdrop;
	public Texture2D screenOver;
	GameGlobals gameGlobals;
	bool isLoading;
	
	void Start () {
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));
		
		
	}
	
	void OnGUI () {
		if (guiSkin) {
			GUI.skin = guiSkin;
		} else {
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		}
		
		GUIStyle s3 = new GUIStyle();
		s3.normal.background = backdrop;
		GUI.Label(new Rect(0, 0, 490 , 330), "",s3);
		
		GUI.Label(new Rect(20,40,490,330),screenOver);
		
		GUI.Label(new Rect(154,48,50,30),gameGlobals.smallFlagtextures[gameGlobals.gMyTeamId]);
		GUI.Label(new Rect(297,48,50,30),gameGlobals.smallFlagtextures[gameGlobals.gOppTeamId]);
		
		// Each score is concatenated onto an empty string to turn the number into label text.
		GUI.Label(new Rect(147,112,50,50),""+gameGlobals.myMatchGoalScore,guiSkin.FindStyle("arialbd48white"));
		GUI.Label(new Rect(211,112,50,50),"-",guiSkin.FindStyle("arialbd48white"));
		GUI.Label(new Rect(288,112,50,50),""+gameGlobals.opponentMatchGoalScore,guiSkin.FindStyle("arialbd48white"));
		
		GUI.Label(new Rect(126,152,100,50),gameGlobals.gTeamList[gameGlobals.gMyTeamId].longName,guiSkin.FindStyle("arialbd16yellow"));
		GUI.Label(new Rect(265,152,100,50),gameGlobals.gTeamList[gameGlobals.gOppTeamId].longName,guiSkin.FindStyle("arialbd16yellow"));
		
		// Pressing Jump also goes on; one held from the match does not skip this screen.
		if(GUI.Button(new Rect(165,265,130,50),"",guiSkin.FindStyle("continue"))|| Input.GetButtonDown("Jump")) {
			Application.LoadLevel("StartMenu");
			
		}
		
	}
	
}
