using UnityEngine;

public class JDisplayGearMode : MonoBehaviour {
	public JRouteCar car;
	
	float reading;
	public float factor = 35;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Eases toward 0 for automatic and factor for manual.
		reading = 0.8f * reading + 0.2f * ((car.automatic) ? 0 : 1) * factor;
		transform.localRotation = Quaternion.Euler(reading, 0, 0);
	}
}
