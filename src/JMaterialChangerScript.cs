using UnityEngine;

public class JMaterialChangerScript : MonoBehaviour {
	public Material burnMaterial;
	public Material normalMaterial;
	public MeshRenderer mesh;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void changeToNormalMaterial(){
	}
	public void changeToBurnMaterial(){
	}
}
