/*
 * Drives a route car every physics step, either from player input or as an AI heading for
 * myTargetPosition. Both paths turn their input into a steer and throttle value passed to the
 * inherited HandleMotor. They share the same automatic gear rules, in which gear 0 reverses by
 * negating throttle. The player's throttle comes from a touch slider at the left screen edge, held
 * in normalizedSpeed.
 */
using UnityEngine;

public class JRouteCar : JCar
{
	public bool automatic = true;

	/// <summary>
	/// With automatic on, the car shifts up above shiftUpRPM while throttling and shifts down below
	/// shiftDownRPM in gears above 1.
	/// </summary>
	public float shiftDownRPM = 1500.0f;
	public float shiftUpRPM = 2700.0f;

    public JDavsanKacPoint davsanKacTarget;
    public  Vector3 myTargetPosition;
    public bool isMyCar;

    public bool horizontalOrientation = true;

    public Transform guiSpeedElement;
    private float normalizedSpeed;

	void FixedUpdate ()
	{
        if (isMyCar) {
            controlMyCar();
        } else {
            controlAutoCar();
        }
	}

    void Awake() {
        // Starting above the 0.3 threshold, the player drives forward before any touch.
        normalizedSpeed = 0.8f;

    }
	
	void controlAutoCar() {
		float turn = 0.0f;
		float throttle = 0.0f;
        bool brake = false;

        if (gameLogicControl.isToDriveCar) {
            float angleToTarget = 0.0f;
            float targetDist = Vector3.Distance(transform.position, myTargetPosition);
            if (targetDist < 4) {
                brake = true;
            }
            var relativeTargetRotation = transform.InverseTransformPoint (myTargetPosition);
            // Atan2 of the local x and z gives a signed bearing in degrees. A target straight
            // ahead is 0, one to the right is positive, and one behind is near ±180.
            angleToTarget = Mathf.Atan2 (relativeTargetRotation.x, relativeTargetRotation.z) * Mathf.Rad2Deg;

            var curSpeed = rigidbody.velocity.magnitude;
            // Scales speed by 3.6, as from m/s to km/h, so 20 becomes 72.
            curSpeed = curSpeed * 3600.0f / 1000.0f;

            // The steering limit blends with speed. At half of highSpeed it lies midway, and above
            // highSpeed Lerp clamps it to highSpeedSteerAngle.
            curSteerAngle = Mathf.Lerp (lowSpeedSteerAngle, highSpeedSteerAngle, curSpeed / highSpeed);
                        
            if (checkForActive == null || checkForActive.active) {
                turn = 0.0f;
                // negative for left, positive for right
                if (Mathf.Abs(angleToTarget) > 1.4) {
                    if (angleToTarget > 0) {
                        // The turn grows with the angle: 90 degrees gives 0.3 + 0.5 = 0.8.
                        turn = 0.3f + 1 * Mathf.Abs(angleToTarget) / 180.0f;
                    }
                    else {
                        turn = -0.3f - 1 * Mathf.Abs(angleToTarget) / 180.0f;
                    }
                }
                
                // Throttle 1 drives forward, -1 backs up when the target is more than 140 degrees
                // away.
                if (Mathf.Abs(angleToTarget) < 140) { //go forward
                    throttle = 1;
                }
                else {
                    // A target more than 140 degrees off is reached by backing up at full turn.
                    throttle = -1;
                    turn = 1; //reverse toke back
                }
                
                brake = false;
                // Above 70 the car brakes when more than 3 degrees off heading. Above 130 it also
                // cuts throttle beyond 2.4 degrees.
                if (Mathf.Abs(angleToTarget) > 3 && curSpeed > 70) {
                    brake = true;
                }
                if (Mathf.Abs(angleToTarget) > 2.4 && curSpeed > 130) {
                    throttle = 0;
                }
            }
            
            if (automatic && CurrentGear == 1 && throttle < 0) {
                ShiftDown();
            }
            else if (automatic && CurrentGear == 0 && throttle > 0) {
                ShiftUp();
            }
            else if (automatic && MotorRPM > shiftUpRPM  && throttle > 0) {
                ShiftUp();
            }
            else if (automatic && MotorRPM < shiftDownRPM  && CurrentGear > 1) {
                ShiftDown();
            }
            
            // In gear 0 the throttle sign flips, so the motor sees the reverse request as
            // positive.
            if (automatic && CurrentGear == 0) {
                throttle = -throttle;
            }
            
            // Braking is applied after the flip, so it always sends -1.
            if (brake) {
                throttle = -1;
            }
        }

		
		HandleMotor (turn, throttle);
	}
	
	void controlMyCar() {
		float turn = 0.0f;
		float throttle = 0.0f;
        
        bool brake = false;


		if(gameLogicControl.isToDriveCar) {
			if(checkForActive == null || checkForActive.active) {

                // The sign depends on orientation, so the same physical tilt steers the same way
                // in either landscape.
                if (Screen.orientation == ScreenOrientation.LandscapeLeft) {
                    turn = iPhoneInput.acceleration.x * 2;
                }
                else {
                    turn = -iPhoneInput.acceleration.x * 2;
                } 

                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    if (touch.phase == TouchPhase.Moved)
                    {
                        // Only touches moving within the left 100 × gScreenSize pixels move the
                        // slider.
                        if (touch.position.x < (100 * gameGlobals.gScreenSize))
                        {
                            // The slider is the touch height as a fraction of the screen: a touch
                            // at 480 on a 640-pixel screen gives 0.75, capped at
                            // maxGUISpeedYValue.
                            normalizedSpeed = touch.position.y / Screen.height;

                            if (normalizedSpeed > maxGUISpeedYValue)
                            {
                                normalizedSpeed = maxGUISpeedYValue;
                            }
                            guiSpeedElement.position = new Vector3(0, normalizedSpeed , 0);
                        }
                    }
                }

                throttle = 0.0f;
                // Above 0.3 means full forward and below means full reverse. Exactly 0.3 gives no
                // throttle.
                if (normalizedSpeed > 0.3f)
                {
                    throttle = 1;
                }
                else if (normalizedSpeed < 0.3f)
                {
                    throttle = -1;
                }
			}

            // Unlike the AI path, which only shifts down from gear 1, any gear from 1 up shifts
            // down whenever throttle is negative.
            if (automatic && CurrentGear >= 1 && throttle < 0) {
                ShiftDown();
            }
            else if (automatic && CurrentGear == 0 && throttle > 0) {
                ShiftUp();
            }
            else if (automatic && MotorRPM > shiftUpRPM && throttle > 0) {
                ShiftUp();
            }
            else if (automatic && MotorRPM < shiftDownRPM && CurrentGear > 1) {
                ShiftDown();
            }

            if (automatic && CurrentGear == 0) {
                throttle = -throttle;
            }

            if (brake) {
                throttle = -1f;
            }
		}

		// The steer limit is refreshed even while driving is disabled.
		var curSpeed = rigidbody.velocity.magnitude;
		curSpeed = curSpeed * 3600.0f / 1000.0f;

        curSteerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, curSpeed / highSpeed);
		
		HandleMotor (turn, throttle);
	}
	
    void updateRotationMeter() {
		var curSpeed = rigidbody.velocity.magnitude;
		curSpeed = curSpeed * 3600.0f / 1000.0f;

		gameHUDLog.logText = " - " + curSpeed;

		ekranRPM = Mathf.Min(ekranRPM,6500);
	}
}
