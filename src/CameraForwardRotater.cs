/*
 * Each frame, rolls the camera about its forward axis to follow the device's sideways
 * acceleration, easing toward that angle. In camera position 3 the roll is reset to zero once and
 * then left alone.
 */
using UnityEngine;

public class CameraForwardRotater : MonoBehaviour {
	private float angleDelta;
	private float inputY;
	private GameGlobals gameGlobals;
	private bool outsideYanCam;
	
	void Start() {
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
	}
	
	void LateUpdate () {
		if(gameGlobals.carCameraPosition==3) { // side outside car and top button
			if(!outsideYanCam) {
				outsideYanCam = true;
				transform.localRotation = Quaternion.Euler (0,0,0);
			}
			return;
		}
		
		outsideYanCam = false;
		
		// The sign flips with orientation, so tilting the same physical way always rolls the same
		// way.
		if(Screen.orientation == ScreenOrientation.LandscapeLeft) {
			inputY = -Input.acceleration.x * 75.0f;
		}else{
			inputY = Input.acceleration.x * 75.0f;
		}
		
		// Both branches close 2.5 × deltaTime of the gap. At 0.02 s, a 10-degree gap shrinks by
		// 0.5 degrees.
		if(inputY>angleDelta) {
			angleDelta+=2.5f*Time.deltaTime*(inputY-angleDelta);
		}else{
			angleDelta-=2.5f*Time.deltaTime*(angleDelta-inputY);
		}
		
		transform.localRotation = Quaternion.Euler (0,0,angleDelta);
	}
	
}
