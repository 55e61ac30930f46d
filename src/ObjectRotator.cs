using UnityEngine;

/**
 * Rotates an objects a specified amount on the Y axis.
 */
public class ObjectRotator : MonoBehaviour {
	
	public int amount;
	
	/// <summary>
	/// Default of 45 degrees per second, set in the constructor and overridable from the inspector.
	/// </summary>
	public ObjectRotator () {
		amount = 45;
	}
	
	void  Update() {
		
		transform.Rotate(0, amount * Time.deltaTime, 0);
	}
	
	/// <summary>
	/// Rotation only updates while a camera sees the object; off screen the component is disabled.
	/// </summary>
	void OnBecameVisible() {
		enabled = true;
	}
	
	void OnBecameInvisible() {
		enabled = false;
	}
}
