using UnityEngine;

public class NotificationUtil : MonoBehaviour {
	
	private bool tokenSent;
	
	
	private WWW wwwToken;

	private GameGlobals gameGlobals;	
	
	private string gameName;
	
	// Use this for initialization
	void Start () {
		// Needs a GameGlobals in the scene when Start runs.
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));
		gameName = gameGlobals.gameName;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
