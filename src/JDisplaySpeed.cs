/*
 * Turns the needle by speed times factor and rolls odometer dials from TotalDistance, 36 degrees
 * per digit.
 */
using UnityEngine;

public class JDisplaySpeed : MonoBehaviour {
	public JCar car;
	public Transform[] dials;
	public float factor = 1.2f;
		
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.localRotation = Quaternion.Euler(0, car.CurrentSpeed * factor, 0);

		int rest = (int)car.TotalDistance;
		if (rest < 0) rest = 100000000 + rest;
		int frac = rest % 100; rest = rest / 100;
		for (int i = 0; i < dials.Length; i++) {
			int digit = rest % 10;
			float angle = (digit + frac * 0.01f) * 36;
			// The last two whole units move only the lowest dial and carry up through 9s: 1298
			// turns the first dial to 2.98 and the second to 1.
			if (digit < 9) frac = 0;
			rest = rest / 10;
			dials[i].localRotation = Quaternion.Euler(-angle, 0, 0);
		}
	}
}
