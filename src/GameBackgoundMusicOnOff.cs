using UnityEngine;

public class GameBackgoundMusicOnOff : MonoBehaviour {
	
	private GameGlobals gameGlobals;
	private AudioSource audioSource;
	
	
	
	// Use this for initialization
	void Start () {
		
		gameGlobals = (GameGlobals) FindObjectOfType (typeof(GameGlobals));
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
