using UnityEngine;

public class JDisplayGear : MonoBehaviour {
	public JCar car;
	
	float reading;
	public float factor = -36;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Needle eases 20% per frame toward gear times factor; negative gears turn it the other
		// way.
		reading = 0.8f * reading + 0.2f * car.CurrentGear * factor;
		transform.localRotation = Quaternion.Euler(reading, 0, 0);
	}
}
