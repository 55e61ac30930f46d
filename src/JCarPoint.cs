/*
 * Captures a car's position, rotation, velocity and driving inputs at one moment.
 */
using UnityEngine;

public struct JCarPoint {
	
	// user info
	public Vector3 pos;
	public Quaternion rot;
	public Vector3 vel;
	public float accel;
	public float steer;
	public int gear;
}
