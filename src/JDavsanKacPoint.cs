using UnityEngine;

/// <summary>
/// Marker point with links to other points; its mesh is hidden at start.
/// </summary>
public class JDavsanKacPoint : MonoBehaviour {
	public JDavsanKacPoint[] targets;

	// Use this for initialization
	void Start () {
		((MeshRenderer)GetComponent(typeof(MeshRenderer))).enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
