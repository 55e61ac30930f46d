/*
 * Pushes the ball back from the two z side markers once it is within 10 units of one, with a push
 * that grows as it gets closer.
 */
using UnityEngine;

public class JBallKenarForce : MonoBehaviour {


    public Transform kenar1;
    public Transform kenar2;
    public Rigidbody ball;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        //Kenar
        float dista = ball.position.z - kenar1.position.z;
        float distb = kenar2.position.z - ball.position.z;
        // The force is 1 + (10 - distance)/2; for example, 4 units away gives 4. The second side
        // is tested only when the ball is not near the first.
        if(dista < 10.0f)
        {
            Vector3 forcev = new Vector3(0.0f,0.0f,1.0f);
            ball.AddForce(forcev * (1.0f + (10.0f - dista)/2));
        }else if(distb < 10.0f)
        {
            Vector3 forcev = new Vector3(0.0f,0.0f,-1.0f);
            ball.AddForce(forcev * (1.0f + (10.0f - distb)/2));
        }
    }
}
