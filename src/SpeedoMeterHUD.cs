/*
 * Draws a console image at the bottom right of a 640 by 480 area, then a needle image turned by
 * speedoMeterAngle degrees about its centre.
 */
using UnityEngine;

public class SpeedoMeterHUD : MonoBehaviour {
	public GUISkin guiSkin;
	
	public Texture2D speedoMeterImage;
	public float speedoMeterAngle;
	public Texture2D gameConsoleImage;

	// Use this for initialization
	void  Awake () {
	}
	
	void Update () {
	}
	
	void OnGUI () {
		GUI.skin = guiSkin;
		
		DrawImageBottomRightAligned(gameConsoleImage);	
		DrawSpeedoMeterImage(speedoMeterImage);
	}
		
	void DrawSpeedoMeterImage(Texture2D image){
		// The GUI rotation also affects anything drawn after it in OnGUI, which is why the console
		// is drawn before the needle.
		GUIUtility.RotateAroundPivot(speedoMeterAngle,new Vector2(564,369));//546+18=564  351+18=369
		GUI.Label (new Rect (564-image.width/2, 369-image.height/2, image.width, image.height), image);
		
	}
	
	void DrawImageBottomRightAligned(Texture2D image){
		// Aligns to the corner of a 640 by 480 area; for example, a 200 by 100 image lands at
		// (440,380).
		GUI.Label (new Rect (640-image.width, 480-image.height, image.width, image.height), image);
	}
}
