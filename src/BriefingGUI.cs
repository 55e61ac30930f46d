/*
 * Runs the briefing screen shown before a match. On start it advances the shared game day when
 * flagged, chooses the opponent and difficulty, and applies the jeep textures. Each OnGUI pass
 * then draws both teams' flags and names and offers buttons that load the table, match or menu
 * scene. All state lives in the GameGlobals object found at Start, so that object must exist in
 * the scene before this runs.
 */
using UnityEngine;

public class BriefingGUI : MonoBehaviour
{
    public GUISkin guiSkin;
    public Texture2D backdrop;
    public Texture2D screenOver;
    private JeepCarTextureSetter jeepCarTextureSetter;

    private GameGlobals gameGlobals;

    void Start()
    {
        gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
        jeepCarTextureSetter = (JeepCarTextureSetter)FindObjectOfType(typeof(JeepCarTextureSetter));
        
        // GameDay level call
        gameGlobals.gTableCameFrom = "briefing";
        // The day advances once per flag, because the flag is cleared below. In the finals the day
        // jumps straight to 8, so hardDegree becomes 8.
        if (gameGlobals.isGameDayToIncreased) {
            gameGlobals.gGameDay++;
            if (gameGlobals.isIamInFinals) {
                gameGlobals.gGameDay = 8;
            }
            gameGlobals.hardDegree = gameGlobals.gGameDay;
            gameGlobals.isGameDayToIncreased = false;
        }
        
        // Adventure mode ties difficulty to the day (day 3 gives hardDegree 3). Any other game
        // type gets a fixed 4, overwriting the value set above.
        if (gameGlobals.gGameType == 1) { // Adventure
            gameGlobals.gOppTeamId = gameGlobals.findMyOpponentId();
            gameGlobals.hardDegree = gameGlobals.gGameDay;
        }else{
            gameGlobals.hardDegree = 4;
        }
		
        // Sets the global time scale back to 1, so any earlier slow-down or pause does not carry
        // into this screen.
        Time.timeScale = 1;
	    jeepCarTextureSetter.SetTextures();

    }

    void OnGUI()
    {
        if (guiSkin)
        {
            GUI.skin = guiSkin;
        }
        else
        {
            Debug.Log("StartMenuGUI: GUI Skin object missing!");
        }

        // Top Backdrop

        GUIStyle myStyle = new GUIStyle();
        myStyle.normal.background = backdrop;
        GUI.Label(new Rect(0, 0, 490, 330), string.Empty, myStyle);
        GUI.Label(new Rect(83, 11, 50, 30), gameGlobals.smallFlagtextures[gameGlobals.gMyTeamId]);
        GUI.Label(new Rect(358, 11, 50, 30), gameGlobals.smallFlagtextures[gameGlobals.gOppTeamId]);
        GUI.Label(new Rect(2, 144, 200, 80), gameGlobals.gTeamList[gameGlobals.gMyTeamId].longName, guiSkin.FindStyle("arialbd20yellow"));
        GUI.Label(new Rect(279, 144, 200, 80), gameGlobals.gTeamList[gameGlobals.gOppTeamId].longName, guiSkin.FindStyle("arialbd20yellow"));
        if (gameGlobals.gGameType == 1) { // Adventure
            // Label x positions shift by day. Days below 4 show a name plus a large number, day 4
            // shows the same 20 pixels further left, and later days show only the name.
            if (gameGlobals.gGameDay < 4) {
                GUI.Label(new Rect(182, 205, 76, 58), gameGlobals.getGameDayName(), guiSkin.FindStyle("arialbd28yellow"));
                GUI.Label(new Rect(240, 213, 76, 58), gameGlobals.getGameDayNameNumber(), guiSkin.FindStyle("arialbd48yellow"));
            }else if (gameGlobals.gGameDay == 4) {
                GUI.Label(new Rect(162, 205, 76, 58), gameGlobals.getGameDayName(), guiSkin.FindStyle("arialbd28yellow"));
                GUI.Label(new Rect(220, 213, 76, 58), gameGlobals.getGameDayNameNumber(), guiSkin.FindStyle("arialbd48yellow"));
            }else{
                GUI.Label(new Rect(205, 205, 76, 58), gameGlobals.getGameDayName(), guiSkin.FindStyle("arialbd28yellow"));
            }
            
            if (GUI.Button(new Rect(350, 265, 130, 50), string.Empty, guiSkin.FindStyle("table"))) {
                
                // Days below 4 go back to the group table; from day 4 on, the finals table is
                // loaded.
                if(gameGlobals.gGameDay < 4) {
                    Application.LoadLevel("table");
                }else{
                    Application.LoadLevel("finals_table");
                }
            }
            
        }
        
        // Pressing the Jump button also starts the match.
        if (GUI.Button(new Rect(180, 265, 130, 50), string.Empty, guiSkin.FindStyle("playmatchspacebar")) || Input.GetButtonDown("Jump")) {
            Application.LoadLevel("hummerfootball003");
        }
        
        
        if (GUI.Button(new Rect(0, 265, 130, 50), string.Empty, guiSkin.FindStyle("menu"))) {
            Application.LoadLevel("StartMenu");
        }

    }
}
