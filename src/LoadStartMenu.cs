using UnityEngine;

public class LoadStartMenu : MonoBehaviour {
	
	private bool isStartMenuloaded = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// The flag makes the level load request happen only once.
		if(!isStartMenuloaded){
			isStartMenuloaded = true;
			Application.LoadLevel("StartMenu");
		}
	}
}
