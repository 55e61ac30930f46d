/*
 * Start finds GameGlobals and calls AddClipBack, then every frame plays or stops the clip
 * according to gGameMusicOn.
 */
using UnityEngine;

public class GameMusicONOFFScript : MonoBehaviour {
	GameGlobals gameGlobals;
	
	void Start () {
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
		gameGlobals.AddClipBack();
	}
	
	void Update () {
		if(gameGlobals.gGameMusicOn){
			gameGlobals.PlayClip();
		}else{
			gameGlobals.StopClip();	
		}
	}
}
