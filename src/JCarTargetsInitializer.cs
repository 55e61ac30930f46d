/*
 * Copies the inspector array into a static field in Awake for shared access.
 */
using UnityEngine;

public class JCarTargetsInitializer : MonoBehaviour {
	public static GameObject[] targets;
	
	public GameObject[] tempTargets;
	
	void Awake () {
		targets = tempTargets;
	}
}
