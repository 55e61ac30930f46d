/*
 * Shows short-lived "+score" labels, keeping up to five in a ring buffer so each new score
 * overwrites the oldest slot. Update moves each label up at 90 pixels per second times the screen
 * scale until it passes -50 times that scale. OnGUI fades each label out over 2 seconds from its
 * creation and draws nothing while the game is exited, paused or in help.
 */
using UnityEngine;

public class GameScoreOverlayController : MonoBehaviour {

	private ScoreOverlay[] scoreOverLays;
	private int currentIndex;
	private GameGlobals gameGlobals;
	public GUISkin guiSkin;
	// Use this for initialization
	void Start () {
		gameGlobals = (GameGlobals) FindObjectOfType (typeof(GameGlobals));
		scoreOverLays = new ScoreOverlay[5];
		currentIndex = 0;
	}
	
	// Update is called once per frame
	void Update () {
		for(int i = 0; i < scoreOverLays.Length; i++){
			ScoreOverlay ov = scoreOverLays[i];
			
			if(ov != null && ov.posY > -50*gameGlobals.gScreenSize){
				ov.posY -= 90 * gameGlobals.gScreenSize * Time.deltaTime;
			}
		}
	}
	
	void OnGUI(){
		if(guiSkin)
			GUI.skin = guiSkin;
			
		if(gameGlobals.gGameExit || gameGlobals.gGameHelp || gameGlobals.gGamePaused){
			
		}else{
		
			for(int i = 0; i < scoreOverLays.Length; i++){
				ScoreOverlay ov = scoreOverLays[i];
				
				if(ov != null && ov.posY > -50*gameGlobals.gScreenSize){
					Color cl = Color.white;
					cl.a = Mathf.Max(0, 1 - (Time.time - ov.creationTime)/2);
					GUI.color = cl;
				
					GUI.Label(new Rect(ov.posX, ov.posY, 200 * gameGlobals.gScreenSize, 50 * gameGlobals.gScreenSize), ov.overlayString, guiSkin.FindStyle("CarterOne28"));
				}
			}
		}
	}
	
	public void setAndShowScore(long score){
		// Labels start just right of and above screen centre, with a small random offset.
		int X = (int)(Screen.width/2 + 10 * gameGlobals.gScreenSize + (60 * gameGlobals.gScreenSize) * Random.value);
		float Y = (Screen.height/2 - 30 * gameGlobals.gScreenSize - (5 * gameGlobals.gScreenSize) * Random.value);
		scoreOverLays[currentIndex] = new ScoreOverlay("+" + score, X, Y);
		currentIndex++;
		if(currentIndex > 4){
			currentIndex = 0;
		}
	}
}
