/*
 * Keeps this shadow under the followed object at its own height, copying only the object's yaw;
 * the public methods switch between the live object and the replay one.
 */
using UnityEngine;

public class JJeepShadow : MonoBehaviour {
	public Transform targetObject;
	public Transform targetObjectReplay;
	public Transform whichObject;

	// Use this for initialization
	void Start () {
		changeToNormalPlay ();
	}

	void Update () {
		transform.position=new Vector3(whichObject.position.x,transform.position.y,whichObject.position.z);
		transform.rotation=Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, whichObject.rotation.eulerAngles.y, transform.rotation.eulerAngles.z));
	}

	public void changeToNormalPlay(){
		whichObject = targetObject;
	}
	public void changeToRePlay(){
		whichObject = targetObjectReplay;
	}
}
