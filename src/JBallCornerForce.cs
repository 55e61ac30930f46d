/*
 * Pushes the ball away from each corner marker it comes within 20 units of. The force has a fixed
 * size of 10, points from the corner to the ball, and is applied every rendered frame.
 */
using UnityEngine;


public class JBallCornerForce : MonoBehaviour {

    public Transform[] korners;
    public Rigidbody ball;

	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
        for (int i = 0; i < korners.Length; i++)
        {
            Transform korner = korners[i];

            //Kenar
            float distb = Vector3.Distance(korner.position, ball.position);
            if (distb < 20.0f)
            {
                Vector3 forcev = ball.position - korner.position;
                forcev.Normalize();
                ball.AddForce(forcev * 10.0f);
            }
            
        }

	}
}
