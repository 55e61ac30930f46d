using UnityEngine;

public class JDisplayDrive : MonoBehaviour {
	public JCar car;

	float reading;
	public float factor = 51;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		int drive = 0;
		switch (car.wheelDrive) {
		case JWheelType.Front:
			drive = 0;
			break;
		case JWheelType.Back:
			drive = 2;
			break;
		case JWheelType.All:
			drive = 1;
			break;
		}
		// Low-pass filter: each frame moves 20% toward the target angle, front 0, all 1, back 2
		// times factor.
		reading = 0.8f * reading + 0.2f * drive * factor;
		transform.localRotation = Quaternion.Euler(reading, 0, 0);
	}
}
