using UnityEngine;

/// <summary>
/// Holds only a sahaKenar reference. Start and Update do nothing.
/// </summary>
public class JCarIgnoreCollision : MonoBehaviour {


    public Transform sahaKenar;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
