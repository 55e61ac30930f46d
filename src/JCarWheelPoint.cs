/*
 * Holds one array of wheel vectors; a default instance's array is null.
 */
using UnityEngine;

public struct JCarWheelPoint {
	public Vector3[] vect;
}
