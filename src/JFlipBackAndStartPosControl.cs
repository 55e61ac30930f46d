/*
 * Returns a car to its role's start point and rights it when it has overturned. resetCar picks the
 * goalkeeper point for myGamePosition 2; otherwise it picks startAttackGoal if this car's side
 * scored last and startAttackEat if not, and it clears both velocities before moving the car.
 * Update counts the car as overturned when its up axis tilts more than 60 degrees from world up.
 * In manual mode the R key rights it; in auto mode it is righted after 2.5 seconds overturned.
 */
using UnityEngine;

public class JFlipBackAndStartPosControl : MonoBehaviour {
	public bool autoFlip;
	private int counter=0;
	private Vector3 startRotation;
	private Vector3 startPosition;
	public Transform startGoalKeeper;
	public Transform startAttackGoal;
	public Transform startAttackEat;
	public bool amIOpponent;
	private GameLogicControl gameLogicControl;
	private JCarPlayer myCarPlayer;

	// Use this for initialization
	void Start () {
		startPosition=transform.position;
		startRotation=transform.rotation.eulerAngles;
		gameLogicControl = (GameLogicControl)FindObjectOfType (typeof(GameLogicControl));
		myCarPlayer = (JCarPlayer)GetComponent (typeof(JCarPlayer));
	}

	public void resetCar(){
		Vector3 chosenStartPosition;
		if (myCarPlayer.myGamePosition == 2) {
			chosenStartPosition = startGoalKeeper.position;
		} else {
			if(!amIOpponent){//my team attacker
				if(gameLogicControl.isMyTeamScoredGoal){
					chosenStartPosition = startAttackGoal.position;
				}else{
					chosenStartPosition = startAttackEat.position;
				}
			}else{//opponent team attacker
				if(gameLogicControl.isOppTeamScoredGoal){
					chosenStartPosition = startAttackGoal.position;
				}else{
					chosenStartPosition = startAttackEat.position;
				}
			}
		}
		//reset angular and linear velocity
		rigidbody.angularVelocity=new Vector3(0,0,0);
		rigidbody.velocity=new Vector3(0,0,0);
		transform.position=chosenStartPosition;
		transform.localRotation = Quaternion.Euler(startRotation);
	}

	float flipTime;

	// Update is called once per frame
	void Update () {
		if (!autoFlip) {
			Vector3 alignment = transform.InverseTransformDirection(Vector3.up);
			if (alignment.y < 0.5f) {
				if (Input.GetKeyDown("r"))
				{
					rigidbody.velocity = new Vector3(0, 0, 0);
					Vector3 rotation = transform.localRotation.eulerAngles;
					rotation.x = 0;
					// Keeps only the yaw, nudged by horizontal input, and lifts the car one unit
					// so it drops back onto its wheels.
					rotation.y = Mathf.Repeat(rotation.y + Input.GetAxis("Horizontal") * 5, 360);
					rotation.z = 0;
					transform.localRotation = Quaternion.Euler(rotation);
					transform.localPosition = transform.localPosition + Vector3.up;
				}
			}
		} else {
			
			Vector3 alignment = transform.InverseTransformDirection(Vector3.up);
			if (alignment.y < 0.5f) {
				counter++;
				// The first overturned frame records the time; the counter resets whenever the car
				// is upright.
				if(counter==1){
					flipTime=Time.time;
				}
				if(counter>1 && Time.time - flipTime >2.5f){
					rigidbody.velocity = new Vector3(0, 0, 0);
					Vector3 rotation = transform.localRotation.eulerAngles;
					rotation.x = 0;
					rotation.y = Mathf.Repeat(rotation.y + Input.GetAxis("Horizontal") * 5, 360);
					rotation.z = 0;
					transform.localRotation = Quaternion.Euler(rotation);
					transform.localPosition = transform.localPosition + Vector3.up;
					counter=0;
				}

			}
			else{
				counter=0;
			}
		}
	}
}
