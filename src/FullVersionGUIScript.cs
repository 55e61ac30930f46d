/*
 * Shows a backdrop with two buttons. The quick match button sets gGameType to 0 rather than the
 * championship type 1, then loads team selection. The other button opens the app's store page in
 * the browser.
 */
using UnityEngine;

public class FullVersionGUIScript : MonoBehaviour {
	public GUISkin guiSkin;
	public Texture2D backdrop;
	private GameGlobals gameGlobals;
	
	// Use this for initialization
	void Start () {
		gameGlobals = (GameGlobals) FindObjectOfType (typeof(GameGlobals));
		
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
		
		if(GUI.Button(new Rect ( 40f, 265f, 150,50), string.Empty,guiSkin.FindStyle("quickmatch"))) {
			gameGlobals.gGameType = 0;
			Application.LoadLevel("teamselect");			
		}

		if(GUI.Button(new Rect ( 290f, 265f, 150,50), string.Empty,guiSkin.FindStyle("fullversion"))) {
			Application.OpenURL("http://itunes.apple.com/us/app/world-hummer-football-2010/idYOUR_APP_ID?mt=8");			
		}
	}
}
