/*
 * Moves the shadow under whichever object is selected, keeping the shadow's own height. Start
 * selects targetObject, and the two public methods switch between it and the replay object.
 */
using UnityEngine;

public class JBallShadow : MonoBehaviour {

    public Transform targetObject;
    public Transform targetObjectReplay;
    public Transform whichObject;

	// Use this for initialization
	void Start () {
        changeToNormalPlay ();
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = new Vector3(whichObject.position.x, transform.position.y, whichObject.position.z);
	}

    public void changeToNormalPlay()
    {
        whichObject = targetObject;
    }

    public void changeToRePlay()
    {
        whichObject = targetObjectReplay;
    }
}
