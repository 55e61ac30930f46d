/*
 * Draws a backdrop stretched into a fixed 490 by 330 area and a single menu button that loads the
 * StartMenu scene.
 */
using UnityEngine;

public class HelpGUIScript : MonoBehaviour {
	
	public GUISkin guiSkin;
	public Texture2D backdrop;
	GameGlobals gameGlobals;
	
	void Start () {
		
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));
		
	}
	
	void OnGUI () {
		if (guiSkin) {
			GUI.skin = guiSkin;
		} else {
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		}
		
		// A new style with the backdrop as its background makes the empty label draw the texture
		// stretched to the rect.
		GUIStyle s3 = new GUIStyle();
		s3.normal.background = backdrop;
		GUI.Label(new Rect(0, 0, 490 , 330), "",s3);
		
		if(GUI.Button(new Rect(0,265,130,50),"",guiSkin.FindStyle("menu"))) {
			Application.LoadLevel("StartMenu");
		}
	}
}
