using UnityEngine;

public class JCarCameraController : MonoBehaviour {
	
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	private GameGlobals gameGlobals;
	// Use this for initialization
	void Start () {
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));
		setCameraToInitPoint();
	}
	
	// Update is called once per frame
    void LateUpdate () {
		// Value 2 selects the chase camera; any other value uses the cockpit view.
		if(gameGlobals.carCameraPosition == 2){
	    	outside();
		}else{
			inside();
		}
	}

    void outside () {
		// Early out if we don't have a target
        if (!target)
            return;
		
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = gameObject.transform.eulerAngles.y;
		float currentHeight = gameObject.transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
     	
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
       
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		 // Set the position of the camera on the x-z plane to:
       // distance meters behind the target
		Vector3 pos =  target.position;
		
		pos -= currentRotation * Vector3.forward * distance;
	        // Set the height of the camera
	    pos.y = currentHeight;

	        // Always look at the target
        transform.position = pos;
		transform.LookAt (target);
    }
	
	public void changeCamera(){
		if(gameGlobals.carCameraPosition == 1){
			gameGlobals.carCameraPosition = 2;
		}else{
			gameGlobals.carCameraPosition = 1;
		}
	}
	
	void inside () {
		 // Early out if we don't have a target
        if (!target)
            return;
		
		
		
		// inside the car
		transform.position = target.position + target.up * 0.5f + target.forward * 0.2f;
		transform.rotation = target.rotation;
	}
	
	/// <summary>
	/// Places the chase camera at its settled position with no damping, so it does not sweep in
	/// after a reset.
	/// </summary>
	public void setCameraToInitPoint(){
		if (!target)
            return;
		
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		Quaternion currentRotation = Quaternion.Euler (0, wantedRotationAngle, 0);
		
		 // Set the position of the camera on the x-z plane to:
       // distance meters behind the target
		Vector3 pos =  target.position;
		
		pos -= currentRotation * Vector3.forward * distance;
	        // Set the height of the camera
	    pos.y = wantedHeight;

	        // Always look at the target
        transform.position = pos;
		transform.LookAt (target);
	}
}
