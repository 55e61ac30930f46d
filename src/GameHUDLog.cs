/*
 * Holds a public log string; its Update and OnGUI do nothing.
 */
using UnityEngine;

public class GameHUDLog : MonoBehaviour {
	public string logText;
	
	void Update () {
		
	}
	
	void OnGUI () {
	}
}
