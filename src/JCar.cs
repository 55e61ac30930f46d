using UnityEngine;

/// <summary>
/// The car's motor, gears and steering, driven by HandleMotor, and its progress along the route
/// targets that JCarTargetsInitializer publishes.
/// </summary>
public class JCar : MonoBehaviour
{
	// Motor strength; JCarBallFrontKeeper sets it from team strength, kicks and nitro.
	public float torque = 500.0f;
	public float lowSpeedSteerAngle = 30.0f;
	public float highSpeedSteerAngle = 10.0f;
	// Speed in km/h at which the steer angle has reached highSpeedSteerAngle.
	public float highSpeed = 80.0f;
	public float curSteerAngle;
	public JWheelType wheelDrive = JWheelType.Back;
	public GameObject checkForActive;
	// Cap of the touch throttle strip, as a fraction of the screen height.
	public float maxGUISpeedYValue = 0.9f;

	public GameLogicControl gameLogicControl;
	public GameGlobals gameGlobals;
	public GameHUDLog gameHUDLog;
	public float ekranRPM;

	// Race progress, ranked by CarRankCalculator.
	public int lapIndex;
	public int targetIndex;
	public float targetDistance;
	public bool lapsFinished;
	public int rank;

	// Gear 0 is reverse, so its ratio is negative; 1 and up are forward gears.
	private float[] gearRatios = { -3.0f, 3.0f, 2.0f, 1.4f, 1.0f };
	private float finalDriveRatio = 3.0f;
	private float wheelRadius = 0.4f;
	private float wheelBase = 1.5f;
	private float idleRPM = 800.0f;
	private int laps = 3;

	private int currentGear = 1;
	private float motorRPM;
	private float totalDistance;

	public int CurrentGear { get { return currentGear; } }
	public float MotorRPM { get { return motorRPM; } }
	public bool MotorRunning { get { return gameLogicControl != null && gameLogicControl.isToDriveCar; } }
	public float CurrentSpeed { get { return rigidbody.velocity.magnitude * 3.6f; } }
	public float TotalDistance { get { return totalDistance; } }

	void Start() {
		gameLogicControl = (GameLogicControl)FindObjectOfType(typeof(GameLogicControl));
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
		gameHUDLog = (GameHUDLog)FindObjectOfType(typeof(GameHUDLog));
	}

	void Update() {
		totalDistance += rigidbody.velocity.magnitude * Time.deltaTime;
		updateRaceProgress();
	}

	public void ShiftUp() {
		if (currentGear < gearRatios.Length - 1) {
			currentGear++;
		}
	}

	public void ShiftDown() {
		if (currentGear > 0) {
			currentGear--;
		}
	}

	/// <summary>
	/// The turn steers by up to curSteerAngle; the throttle pushes the car along its heading
	/// through the current gear, backwards in gear 0.
	/// </summary>
	public void HandleMotor(float turn, float throttle) {
		Vector3 localVelocity = transform.InverseTransformDirection(rigidbody.velocity);

		// Wheel speed through the gear gives the motor speed, never below idle.
		float wheelRPM = localVelocity.z / (2 * Mathf.PI * wheelRadius) * 60;
		motorRPM = Mathf.Max(idleRPM, Mathf.Abs(wheelRPM * gearRatios[currentGear] * finalDriveRatio));

		// The tyres hold the car to its heading, taking out most sideways slip.
		localVelocity.x *= 0.8f;
		rigidbody.velocity = transform.rotation * localVelocity;

		// Turning rate grows with speed and steer angle; backing up turns the other way.
		float steer = Mathf.Clamp(turn, -1.0f, 1.0f) * curSteerAngle;
		float yawRate = localVelocity.z * Mathf.Tan(steer * Mathf.Deg2Rad) / wheelBase;
		rigidbody.angularVelocity = new Vector3(rigidbody.angularVelocity.x, yawRate, rigidbody.angularVelocity.z);

		rigidbody.AddForce(transform.forward * throttle * torque * gearRatios[currentGear] * finalDriveRatio / wheelRadius);
	}

	/// <summary>
	/// Coming within 4 units of the current target passes it; passing the last one ends a lap.
	/// </summary>
	void updateRaceProgress() {
		GameObject[] targets = JCarTargetsInitializer.targets;
		if (targets == null || targets.Length == 0 || lapsFinished) {
			return;
		}
		targetDistance = Vector3.Distance(transform.position, targets[targetIndex].transform.position);
		if (targetDistance < 4.0f) {
			targetIndex++;
			if (targetIndex >= targets.Length) {
				targetIndex = 0;
				lapIndex++;
				lapsFinished = lapIndex >= laps;
			}
		}
	}
}
