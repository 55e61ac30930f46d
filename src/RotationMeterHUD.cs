/*
 * Draws a console image at the bottom right of a 640 by 480 area, then a meter image turned by
 * rotationMeterAngle degrees about a fixed point.
 */
using UnityEngine;

public class RotationMeterHUD : MonoBehaviour {
	public GUISkin guiSkin;
	
	public Texture2D rotationMeterImage;
	public float rotationMeterAngle;
	public Texture2D gameConsoleImage;
	
	// Use this for initialization
	void  Awake () {
	}
	
	void OnGUI () {
		GUI.skin = guiSkin;
		
		DrawImageBottomRightAligned(gameConsoleImage);	
		DrawRotationMeterImage(rotationMeterImage);
	}
		
	void DrawRotationMeterImage(Texture2D image){
		// Rotating the GUI matrix about the image centre turns the image in place; the rotation
		// also applies to later drawing in OnGUI, so the console must be drawn first.
		GUIUtility.RotateAroundPivot(rotationMeterAngle,new Vector2(414,399));
		GUI.Label (new Rect (414-image.width/2, 399-image.height/2, image.width, image.height), image);
	}
	
	void DrawImageBottomRightAligned(Texture2D image){
		GUI.Label (new Rect (640-image.width, 480-image.height, image.width, image.height), image);
	}
}
