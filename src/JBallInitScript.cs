using UnityEngine;

public class JBallInitScript : MonoBehaviour {

    private Vector3 startPosition;

   
	// Use this for initialization
    void Start()
    {
        // Taken once at start. restartBall always puts the ball back here.
        startPosition = transform.position;
        
        
    }

	// Update is called once per frame
    void Update()
    {
       
	}


    public void restartBall()
    {
        // Both velocities are zeroed so the ball is at rest after the restart.
        rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
        rigidbody.angularVelocity = new Vector3(0.0f, 0.0f, 0.0f);
        rigidbody.position = startPosition;
    }
}
