/*
 * Turns the transform set in the public field, which hides the component's own transform, by
 * deltaAngle degrees about Y whenever more than timeDelta seconds have passed.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {
	
	public Transform transform;
	public float deltaAngle;
	public float timeDelta;
	public float lastTime;
	
	// Use this for initialization
	void Start () {
		// Start overwrites any inspector value, so the interval is always 0.02 seconds.
		timeDelta = 0.02f;
		lastTime = Time.time;
	}
	
	void FixedUpdate() {
		if (Time.time - lastTime > timeDelta) {
			lastTime = Time.time;
			transform.Rotate(0,deltaAngle,0);
		}	
	}
}
