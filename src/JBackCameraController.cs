using UnityEngine;

/// <summary>
/// Faces backward from the car and sits just behind it, acting as a rear view.
/// </summary>
public class JBackCameraController : MonoBehaviour {

    public Transform car;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        // Yaw turned 180 degrees so the camera looks back along the car's path.
        transform.rotation = Quaternion.Euler(car.rotation.eulerAngles + new Vector3(0.0f, -180.0f, 0.0f));
        // Placed 2 units behind the car along its forward axis.
        transform.position = car.position - car.transform.forward * 2.0f;
	}
}
