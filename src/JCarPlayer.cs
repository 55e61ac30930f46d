/*
 * Drives one car in a car-football match by picking a target point each physics step and writing
 * it to JRouteCar.myTargetPosition, which that component steers toward. The player's car only
 * services queued shots, kicks and the ball-off-screen hint. Every other car first runs a stuck
 * check, then an attacker or goalkeeper routine chosen by myGamePosition and by whether
 * gIsToKeepBallInFront is set. The routines read the ball, both kale transforms, the teammate and
 * the two opponents, and they grow more aggressive as myHardDegree rises; Start reads that value
 * from the GameGlobals team list. A kick between cars goes through kickOtherCars on the kicker and
 * iAmKicked on the car that is hit.
 */
using UnityEngine;

public class JCarPlayer : MonoBehaviour {

	public Rigidbody ball;
	public Transform opponentKale;
	public Transform myKale;
	public Transform ortaNokta;
	private Vector3 startPosition;
	private JRouteCar myJRouteCar;
	public JCarPlayer myTeamPlayer;
	public JCarPlayer opponentPlayer1;
	public JCarPlayer opponentPlayer2;
	private GameLogicControl gameLogicControl;
	private JCarBallFrontKeeper myCarBallFrontKeeper;
	public bool isMyCar;
	public bool isMyTeam;
	private GameGlobals gameGlobals;
	public int ballScreenOutLeftRight;//if 1 sage sola, if 2 sola sage
	public int myGamePosition=2; // 1 if attack, 2 if goalkeeper
	/// <summary>
	/// Last time the car moved faster than 0.5; five seconds without such movement marks it stuck.
	/// </summary>
	private float latestNotStuckTime; 
	public bool isStuck;
	private float isStuckStartTime;

	/// <summary>
	/// Difficulty that scales positioning offsets, shot and kick force, and how readily opponent
	/// cars shoot; Start reads it from the team entry for this car's side.
	/// </summary>
	public int myHardDegree;

	public Transform myKaleKorner1;
	public Transform myKaleKorner2;

	// fireball start ------------------------------------------------------
	private bool isToShoot=false;
	/// <summary>
	/// Set by superShootBallMine; while the shot window is open it strengthens kicks and triples
	/// collision score.
	/// </summary>
	private bool isSuperShoot=false;
	/// <summary>
	/// Time the shot window opened; FixedUpdate closes it 0.5 seconds later.
	/// </summary>
	private float setIsToShoot;
	// fireball stop ------------------------------------------------------

	private float totalSahaDistance;

	// Use this for initialization
	void Start () {
		myJRouteCar = (JRouteCar)GetComponent (typeof(JRouteCar));
		startPosition = transform.position;
		gameLogicControl = (GameLogicControl)FindObjectOfType (typeof(GameLogicControl));
		myCarBallFrontKeeper = (JCarBallFrontKeeper)GetComponent (typeof(JCarBallFrontKeeper));
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
		jCarFlagScript = (JCarFlagScript)GetComponent (typeof(JCarFlagScript));
		gameScoreOverlayController = (GameScoreOverlayController)FindObjectOfType (typeof(GameScoreOverlayController));

		// fireball start -----------------
		isStuck = false;
		// Places the stuck start well outside the 3-second escape window.
		isStuckStartTime = Time.time - 20;
		latestNotStuckTime = Time.time;
		if (isMyTeam) {
			myHardDegree=gameGlobals.gTeamList[gameGlobals.gMyTeamId].hardDegree;
		}
		else{
			myHardDegree = gameGlobals.gTeamList[gameGlobals.gOppTeamId].hardDegree;
		}
		// fireball stop -----------------
		isToShoot = false;
		// Length between the two kale, used to scale waiting distances and the shooting range.
		totalSahaDistance = Vector3.Distance (opponentKale.transform.position, myKale.transform.position);
		randomShootAngleDecreaser = 0;
		randomShootAngleDecreaserTime = Time.time;
		shootDistancePercentage = 10;
		// The changer waits until more than 5 seconds past this time, so the first new value comes
		// after about ten seconds.
		shootDistancePercentageChangeTime = Time.time + 5;
	}

	private float randomShootAngleDecreaser;
	private float randomShootAngleDecreaserTime;

	/// <summary>
	/// Every ten seconds picks a new random reduction of 0 to 15 degrees for the opponent shooting
	/// angle in actAttackMAgnetoPhysicsMAtch.
	/// </summary>
	void randomShootAngleChanger(){
		if (Time.time - randomShootAngleDecreaserTime > 10) {
			randomShootAngleDecreaser = Random.value*15;
			randomShootAngleDecreaserTime = Time.time;
		}
	}

	private float lastKickTime;
	private JCarFlagScript jCarFlagScript;


	private float shootDistancePercentage;
	private float shootDistancePercentageChangeTime;
	private GameScoreOverlayController gameScoreOverlayController;
	
	void shootDistancePercentageChanger(){
		if (Time.time - shootDistancePercentageChangeTime > 5) {
			// Divisor of the field length that gives the shooting range, so lower difficulty means
			// a larger divisor and a shorter range. For example, myHardDegree 5 gives 1.3 + 1.75 +
			// 0..3, which is 3.05 to 6.05.
			shootDistancePercentage = 1.3f + 3.5f*((10-myHardDegree)/10.0f) + Random.value*3;
			shootDistancePercentageChangeTime = Time.time;
		}
	}

	/// <summary>
	/// Runs for every car on each physics step; while driving is off or a goal is scored, the
	/// target is reset to the start position.
	/// </summary>
	void FixedUpdate(){
		ballScreenOutLeftRight = 0;

		if (gameLogicControl.isToDriveCar && !gameLogicControl.isGoalScored) {
				randomShootAngleChanger ();
				// Called for all cars; controlOppPlayersToKick skips the player's car itself and,
				// when gQuickMatchType is 0, the opponent team.
				controlOppPlayersToKick ();
				shootDistancePercentageChanger ();
				if (isMyCar) {//mycar doesn't move on its own!

						// A queued shot lasts 0.5 seconds, and shootBall runs on every step inside
						// that window, so force is applied repeatedly while the ball is held.
						if (isToShoot && Time.time - setIsToShoot > 0.1f* 5f) {
								isToShoot = false;
								isSuperShoot = false;
						}
						if (isToShoot) {
								shootBall ();
						
						}
						ballScreenOutLeftRight = 0;
			if (!myCarBallFrontKeeper.isBallMine) {
							Vector3 relativePoint = transform.InverseTransformPoint (ball.position);
							// Signed horizontal angle of the ball from the car's forward axis,
							// positive to the right; beyond 40 degrees either way the ball counts
							// as off screen.
							float angle = Mathf.Atan2 (relativePoint.x, relativePoint.z) * Mathf.Rad2Deg;
							if (angle > 40) {
									ballScreenOutLeftRight = 1;
							} else if (angle < -40) {
									ballScreenOutLeftRight = 2;
							}
					}
				} else {
						// While the car is stuck, escapeFromStuck owns the target and the role
						// routines are skipped.
						handleStuckSituation ();
						if (!isStuck) {
								// gIsToKeepBallInFront selects the magnet-ball routines, where
								// JCarBallFrontKeeper can hold the ball, instead of the
								// free-physics ones.
								if (gameGlobals.gIsToKeepBallInFront) {
										if (myGamePosition == 1) {//Attack
												actAttackMAgnetoPhysicsMAtch ();
										} else if (myGamePosition == 2) {//Goalkeeper
												actGoalKeeperMAgnetoPhysicsMAtch ();
										}
								} else {
										if (myGamePosition == 1) {//Attack
												actAttackRealPhysicsMatch ();
										} else if (myGamePosition == 2) {//Goalkeeper
												actGoalKeeperRealPhysicsMatch ();
										}

								}
						}
				}
		} else {
			//if toDrive false freeze
				myJRouteCar.myTargetPosition=startPosition;
		}
	}

	/// <summary>
	/// Free-physics attacker. With the ball on its own half, it defends unless the teammate is at
	/// least 10 units nearer the ball than both opponents; in that case it waits a quarter field
	/// before opponentKale on the ball's line. With the ball on the other half, it aims behind the
	/// ball opposite opponentKale, so driving through that point pushes the ball goalward.
	/// </summary>
	void actAttackRealPhysicsMatch(){
		if (Vector3.Distance (ball.position,myKale.position) < 
			Vector3.Distance (ball.position,opponentKale.position)) {
			if (Vector3.Distance (ball.position,myTeamPlayer.transform.position)+10 >
				Vector3.Distance (ball.position,opponentPlayer1.transform.position) ||
				Vector3.Distance (ball.position,myTeamPlayer.transform.position)+10 >
				Vector3.Distance (ball.position,opponentPlayer2.transform.position)) {
				Vector3 toTarget=myKale.transform.position-ball.position;
				toTarget.Normalize();
				Vector3 ballTarget=ball.position+toTarget*3.0f;
				// The test point lies 3 units from the ball toward myKale; being nearer to it than
				// to the ball puts the car on its own goal's side, where pushing the ball sends it
				// away from that goal.
				if (Vector3.Distance (transform.position,ballTarget) < Vector3.Distance (transform.position,ball.position)) {
					Vector3 ballOpponentVeryCloseTarget=ball.position-opponentKale.position;
					ballOpponentVeryCloseTarget.Normalize();
					// The offset grows with difficulty: myHardDegree 4 gives 0.5 + 0.5 = 1 unit
					// behind the ball.
					myJRouteCar.myTargetPosition=ball.position+ballOpponentVeryCloseTarget*(0.5f+myHardDegree/8.0f);
				} else {//ati kacir
					// Otherwise the car is on the wrong side and must get around the ball;
					// difficulty above 6 uses the side-approach routine.
					if(myHardDegree>6){
						actGoalKeeperAndAttackerBallBetweenKaleAndMeRealPhysicsMatchLOGICMAXIMO();
					}
					else{
						actGoalKeeperAndAttackerBallBetweenKaleAndMeRealPhysicsMatchLOGICNORMALO();
					}
				}
			}
			else{
				Vector3 whyHere=opponentKale.position-ball.position;
				whyHere.Normalize();
				myJRouteCar.myTargetPosition=opponentKale.position-whyHere*(totalSahaDistance/4.0f);
			}
		}
		else{//vur
			Vector3 toOpponentKale=ball.position-opponentKale.position;
			toOpponentKale.Normalize();
			myJRouteCar.myTargetPosition=ball.position+toOpponentKale*(0.5f+myHardDegree/8.0f);
		}
	}
	
	/// <summary>
	/// Free-physics goalkeeper using the same goal-side test: on the goal side it guards, otherwise
	/// it goes around the ball.
	/// </summary>
	void actGoalKeeperRealPhysicsMatch(){
		Vector3 toTarget=myKale.transform.position-ball.position;
		toTarget.Normalize();
		Vector3 ballTarget=ball.position+toTarget*3.0f;
		if (Vector3.Distance (transform.position,ballTarget) < Vector3.Distance (transform.position,ball.position)) {
			actGoalKeeperBetweenMyKaleAndBallRealPhysicsMatch();
		}else{//if ball far
			if(myHardDegree>6){
					actGoalKeeperAndAttackerBallBetweenKaleAndMeRealPhysicsMatchLOGICMAXIMO();
			}
			else{
					actGoalKeeperAndAttackerBallBetweenKaleAndMeRealPhysicsMatchLOGICNORMALO();
			}
		}
	}

	/// <summary>
	/// Takes the two points 2 units on either side of the ball, across the car-to-ball line, and
	/// pulls each 1.3 units toward the car. It targets the one whose direction to the ball deviates
	/// more from ball-to-myKale, so the approach does not push the ball toward its own goal.
	/// </summary>
	void actGoalKeeperAndAttackerBallBetweenKaleAndMeRealPhysicsMatchLOGICMAXIMO(){
		Vector3 toPlayer = (ball.transform.position - transform.position).normalized;
		toPlayer.y=0;
		Vector3 perpendicular = Quaternion.AngleAxis(90, Vector3.up) * toPlayer;
		Vector3 targetA = ball.transform.position - perpendicular*2.0f;
		Vector3 targetB = ball.transform.position + perpendicular*2.0f;
		Vector3 targetANew = targetA + (transform.position - targetA).normalized*1.3f;
		Vector3 targetBNew = targetB + (transform.position - targetB).normalized*1.3f;
		Vector3 ballToTargetA = (ball.transform.position - targetANew).normalized;
		Vector3 ballToTargetB = (ball.transform.position - targetBNew).normalized;
		Vector3 ballToKale = (myKale.transform.position - ball.transform.position).normalized;
		if (Mathf.Abs(Vector3.Angle (ballToTargetA, ballToKale)) > Mathf.Abs(Vector3.Angle (ballToTargetB, ballToKale))) {
			myJRouteCar.myTargetPosition = targetANew;
		} else {
			myJRouteCar.myTargetPosition = targetBNew;
		}
	}

	/// <summary>
	/// Targets a point between the ball and each myKale corner, 0.5 + myHardDegree/8 from the ball,
	/// and takes whichever is nearer to the car.
	/// </summary>
	void actGoalKeeperAndAttackerBallBetweenKaleAndMeRealPhysicsMatchLOGICNORMALO(){
		Vector3 toTarget=myKaleKorner1.transform.position-ball.position;
		toTarget.Normalize();
		Vector3 ballTarget1=ball.position+toTarget*(0.5f+myHardDegree/8.0f);
		toTarget=myKaleKorner2.transform.position-ball.position;
		toTarget.Normalize();
		Vector3 ballTarget2=ball.position+toTarget*(0.5f+myHardDegree/8.0f);
		if (Vector3.Distance (transform.position,ballTarget1)<Vector3.Distance (transform.position,ballTarget2)) {
			myJRouteCar.myTargetPosition=ballTarget1;
		} else {
			myJRouteCar.myTargetPosition=ballTarget2;
		}
	}
	
	void actGoalKeeperBetweenMyKaleAndBallRealPhysicsMatch(){
		// The branch below holds when the ball's distance to myKale is under 1.5 times its
		// distance to opponentKale; for example, 30 and 25 give 60 < 75.
		float ballKaleDistanceInMyArea = Vector3.Distance (ball.position,myKale.position);
		float ballKaleDistanceOppKale = Vector3.Distance (ball.position,opponentKale.position);
		//if ball is in my kale
		if (ballKaleDistanceInMyArea*2 < ballKaleDistanceOppKale*3) {
			Vector3 toTarget=myKale.transform.position-ball.position;
			toTarget.Normalize();
			Vector3 ballTarget=ball.position+toTarget*5.0f;
			// When the teammate is on the goal side of a point 5 units from the ball toward
			// myKale, the keeper holds a third of the way from myKale to the ball.
			if (Vector3.Distance (myTeamPlayer.transform.position,ballTarget)<Vector3.Distance (myTeamPlayer.transform.position,ball.position)) {
				Vector3 ballInMyKale = ball.position-myKale.position;
				myJRouteCar.myTargetPosition=myKale.transform.position+ballInMyKale/3.0f;
			}
			else if (Vector3.Distance (ball.position, myKale.transform.position)>totalSahaDistance/4.0f + myHardDegree*2) {
				Vector3 toMy= myKale.transform.position-ball.position;
				toMy.Normalize();
				myJRouteCar.myTargetPosition=ball.position + (totalSahaDistance/6.0f)*toMy;
			}
			else{
				Vector3 toMy= myKale.transform.position-ball.position;
				toMy.Normalize();
				myJRouteCar.myTargetPosition=ball.position + 1.5f*toMy;
			}
		}
		else{//if ball outside of my kale
			// True when this car's side is behind on goals.
			bool iAmOpponentTeamStupidMode = false;
			if(isMyTeam){
				iAmOpponentTeamStupidMode = gameGlobals.myMatchGoalScore<gameGlobals.opponentMatchGoalScore;
			}
			else{
				iAmOpponentTeamStupidMode = gameGlobals.opponentMatchGoalScore<gameGlobals.myMatchGoalScore;
			}
			// && binds before ||, so any car above 7 attacks, while one above 3 attacks only in
			// round 2 when behind.
			if(myHardDegree >7 || myHardDegree >3 && gameLogicControl.gameRound == 2 && iAmOpponentTeamStupidMode){
				//hucum
				Vector3 ballOpponentVeryCloseTarget=ball.position-opponentKale.position;
				ballOpponentVeryCloseTarget.Normalize();
				myJRouteCar.myTargetPosition=ball.position+ballOpponentVeryCloseTarget*(0.5f+myHardDegree/8.0f);
			}else{
				//net tavsir
				Vector3 ballInMyKale = ball.position-myKale.position;
				myJRouteCar.myTargetPosition=myKale.transform.position+ballInMyKale/3.0f;
			}
		}
	}

	
	/// <summary>
	/// Magnet-ball attacker. Without the ball, it mirrors the free-physics attacker with fixed
	/// offsets of 0.7 and 10 units, and while the teammate holds the ball it waits 10 units before
	/// opponentKale. With the ball, it drives at opponentKale.
	/// </summary>
	void actAttackMAgnetoPhysicsMAtch(){
		if (!myCarBallFrontKeeper.isBallMine) {
			JCarBallFrontKeeper myTeamCarBallFrontKeeper = (JCarBallFrontKeeper)myTeamPlayer.GetComponent(typeof(JCarBallFrontKeeper));
			//if team doesn't have ball
			if (!myTeamCarBallFrontKeeper.isBallMine) {
					if (Vector3.Distance (ball.position, myKale.position) < 
							Vector3.Distance (ball.position, opponentKale.position)) {
							if (Vector3.Distance (ball.position, myTeamPlayer.transform.position) + 10 >
								Vector3.Distance (ball.position, opponentPlayer1.transform.position) ||
								Vector3.Distance (ball.position, myTeamPlayer.transform.position) + 10 >
								Vector3.Distance (ball.position, opponentPlayer2.transform.position)) {
									Vector3 toOpponentKale = ball.position - opponentKale.position;
									toOpponentKale.Normalize ();
									myJRouteCar.myTargetPosition = ball.position + 0.7f * toOpponentKale;
							} else {
									Vector3 whyHere = opponentKale.position - ball.position;
									whyHere.Normalize ();
									myJRouteCar.myTargetPosition = opponentKale.position - whyHere * 10;
							}
					} else {//vur
							Vector3 toOpponentKale = ball.position - opponentKale.position;
							toOpponentKale.Normalize ();
							myJRouteCar.myTargetPosition = ball.position + 0.7f * toOpponentKale;
					}
				//if team has ball
			} else {
					Vector3 toOpponentKale = opponentKale.position - ball.position;
					toOpponentKale.Normalize ();
					myJRouteCar.myTargetPosition = opponentKale.position - toOpponentKale * 10;
			}
		}
		//if this team has ball
		else{
			myJRouteCar.myTargetPosition=opponentKale.position;
			Vector3 toGoal = opponentKale.position - transform.position;
			toGoal.y=0;
			Vector3 iToBall = ball.transform.position - transform.position;
			iToBall.y=0;
			//angle between goalvector and iToBall
			float angle = Vector3.Angle(iToBall, toGoal.normalized);
			//shoot ball
			if (!isMyTeam && angle < Mathf.Max(6.5f, 57 - (myHardDegree*6 + randomShootAngleDecreaser))) {
				// Only opponent-team cars reach this, and only when aimed within max(6.5, 57 -
				// (6*myHardDegree + randomShootAngleDecreaser)) degrees: difficulty 5 with no
				// reduction allows 27 degrees, difficulty 8 allows 9 or less. The shot fires only
				// within totalSahaDistance/shootDistancePercentage of the goal.
				float distanceToGoal = Vector3.Distance(opponentKale.transform.position, transform.position);
				if (distanceToGoal < totalSahaDistance/shootDistancePercentage) {
					Debug.Log("shootDistancePercentage : "+shootDistancePercentage);
					shootBall();
				}
			}
		}
	}
	
	/// <summary>
	/// Magnet-ball goalkeeper. Without the ball, it guards between myKale and the ball, or holds a
	/// third of the way out when the ratio test puts the ball on the far side. With the ball, it
	/// passes to the teammate or drives toward it, and when an opponent is near it clears or
	/// shoots.
	/// </summary>
	void actGoalKeeperMAgnetoPhysicsMAtch(){
		if (!myCarBallFrontKeeper.isBallMine) {
			float ballKaleDistanceInMyArea = Vector3.Distance (ball.position,myKale.position);
			float ballKaleDistanceOppKale = Vector3.Distance (ball.position,opponentKale.position);
			//if ball is in my kale
			if (ballKaleDistanceInMyArea*2 < ballKaleDistanceOppKale*3) {
				//if my team has ball
				JCarBallFrontKeeper myTeamCarBallFrontKeeper = (JCarBallFrontKeeper)myTeamPlayer.GetComponent(typeof(JCarBallFrontKeeper));
				if (myTeamCarBallFrontKeeper.isBallMine) {
						Vector3 ballInMyKale = ball.position - myKale.position;
						myJRouteCar.myTargetPosition=myKale.transform.position+ballInMyKale/5.0f;
				}
				else 
				{
						Vector3 toTarget=myKale.transform.position-ball.position;
						toTarget.Normalize();
						Vector3 ballTarget=ball.position+toTarget*2.0f;
						if (Vector3.Distance (myTeamPlayer.transform.position,ballTarget)<Vector3.Distance (myTeamPlayer.transform.position,ball.position)) {
								Vector3 ballInMyKale = ball.position-myKale.position;
								myJRouteCar.myTargetPosition=myKale.transform.position+ballInMyKale/5.0f;
						}
						else if (Vector3.Distance (ball.position, myKale.transform.position)>25) {
							Vector3 toMy= myKale.transform.position-ball.position;
							toMy.Normalize();
							myJRouteCar.myTargetPosition=ball.position + 3.7f*toMy;
						}
						else{
								Vector3 toMy= myKale.transform.position-ball.position;
								toMy.Normalize();
								myJRouteCar.myTargetPosition=ball.position + 0.5f*toMy;
						}
				}
			}
			else{//if ball is in opponent kale
					Vector3 ballInMyKale = ball.position-myKale.position;
					myJRouteCar.myTargetPosition=myKale.transform.position+ballInMyKale/3.0f;
			}
		}
		else{//if ball is in my team's hand
			//eat ball
			if(Vector3.Distance (myTeamPlayer.transform.position,opponentKale.position)<Vector3.Distance (myTeamPlayer.transform.position,myKale.position)){
				//if my team is in opponent't side
				//gives pass
				Vector3 toLookAt=opponentKale.position-myTeamPlayer.transform.position;
				// The pass aims at a point 2 units ahead of the teammate toward opponentKale; the
				// assist fires when the ball is within 10 degrees of that line, and return skips
				// the steps below.
				toLookAt.Normalize();
				Vector3 myTeamForward = myTeamPlayer.transform.position + toLookAt*2.0f - transform.position;
				Vector3 toBall=ball.position-transform.position;
				//angle between passVector and toBall
				float angle=Vector3.Angle(toBall,myTeamForward);
				if(angle<10){//kick if angle is ok
					asistBall();
					return;
				}
				myJRouteCar.myTargetPosition=myTeamPlayer.transform.position;
			}
			else if(Vector3.Distance (myTeamPlayer.transform.position, myKale.position) >
				Vector3.Distance (transform.position, myKale.position))
			{
				//if goalkeeper is not in the opponent team
				//gives pass
				Vector3 toMyKale = myKale.transform.position-transform.position;
				Vector3 toBall=ball.position-transform.position;
				// When the ball is more than 20 degrees off the line to myKale, a pass is allowed
				// once the ball is within 10 degrees of the line to the teammate.
				float angleAggro=Vector3.Angle(toBall,toMyKale);
				if(angleAggro>20){
					Vector3 toMyTeamMan = myTeamPlayer.transform.position-transform.position;
					float angle=Vector3.Angle(toBall,toMyTeamMan);
					if(angle<10){//kick if angle is ok
						asistBall();
						return;
					}
				}
				myJRouteCar.myTargetPosition=myTeamPlayer.transform.position;
			}
			//comback if opponent players are close
			if(Vector3.Distance (opponentPlayer1.transform.position,transform.position) < 10 ||
				Vector3.Distance (opponentPlayer2.transform.position,transform.position)<10){
				//gives pass
				Vector3 toOpponentKale = opponentKale.position-transform.position;
				// Runs after either branch above and overrides its target when an opponent is
				// within 10 units. With the ball within 40 degrees of opponentKale, it assists if
				// the ball is nearer myKale by the 3:2 ratio and shoots otherwise.
				Vector3 toBall=ball.transform.position-transform.position;
				float angle=Vector3.Angle(toBall,toOpponentKale);
				//if angle is ok
				if( angle<40){
						//if my kale is far from ball
						if ( Vector3.Distance (ball.position,myKale.position)*3 < 
						     Vector3.Distance (ball.position,opponentKale.position)*2){		
								asistBall();
						}
						else{
								shootBall();//fire ball ;)
						}
				}
				myJRouteCar.myTargetPosition=opponentKale.position;
			}
		}
	}

	/////// fire ball and smashball function start ---------------------------------
	public void shootBall(){
		// Pushes a held ball flat forward with 2870 plus 50 per difficulty level, for example 3120
		// at 5. Without the ball, only the player's car tries a kick instead.
		if (myCarBallFrontKeeper.isBallMine) {
			Vector3 gogo = transform.forward;
			gogo.y = 0;
			ball.AddForce(gogo*(2870 + myHardDegree*50));
					return;
		}
		if (isMyCar) {
			kickOtherCars ();
		}

						
	}

	/// <summary>
	/// Opens the 0.5-second shot window that FixedUpdate services.
	/// </summary>
	public void shootBallMine(){
		isToShoot = true;
		setIsToShoot = Time.time;
	}

	public void superShootBallMine(){
		// Spends one gSmashCount and saves it only when no super shot is already active.
		if (!isSuperShoot && gameGlobals.gSmashCount > 0) {
			gameGlobals.gSmashCount--;
			isToShoot = true;
			isSuperShoot = true;
			setIsToShoot = Time.time;
			gameGlobals.saveTotalCashAndPowerAndMagnets ();
		}
	}

	public void asistBall(){
		if (myCarBallFrontKeeper.isBallMine) {
				Vector3 gogo = transform.forward;
				gogo.y=0.1f;
				// A weaker pass with a slight upward component: 1590 plus 10 per difficulty level.
				ball.AddForce(gogo*(1590 +  myHardDegree*10));
		}
	}
	/////// fire ball and smashball function stop ---------------------------------
	
	void controlIsStuckSomeWhere(){
		// A speed above 0.5 refreshes the moving time; after five seconds below that speed the car
		// is marked stuck.
		if (rigidbody.velocity.magnitude > 0.5) {
			latestNotStuckTime = Time.time;
		}
		if (Time.time - latestNotStuckTime > 5) {
			isStuck = true;
			isStuckStartTime = Time.time;
		}
	}

	void escapeFromStuck(){
		// Drives toward ortaNokta for at most 3 seconds, stopping early once speed reaches 2, then
		// clears the flag and restarts the five-second timer.
		if (Time.time - isStuckStartTime < 3 && rigidbody.velocity.magnitude<2) {
			myJRouteCar.myTargetPosition = ortaNokta.transform.position;
		}else{
			isStuck = false;
			latestNotStuckTime = Time.time;
		}
	}

	void handleStuckSituation(){
		if (!isStuck) {
			controlIsStuckSomeWhere();
		}else{
			escapeFromStuck();
		}
	}

	//kick control
	public void controlOppPlayersToKick(){
		// The player's car kicks only through shootBall; when gQuickMatchType is 0, opponent-team
		// cars never kick.
		if (isMyCar) {//my car control player on keyboard and mobile
			return;
		}
		if(!isMyTeam && gameGlobals.gQuickMatchType==0){
			return;
		}
		kickOtherCars ();
	}

	public void kickOtherCars(){
		// A kick needs magnet-ball mode, 1.5 seconds since the last kick and no ball held. The
		// probe point 2 units ahead must be within 1.5 of an opponent, and opponentPlayer1 is
		// checked first, so at most one car is kicked per call.
		if (gameGlobals.gIsToKeepBallInFront && Time.time - lastKickTime > 1.5f && !myCarBallFrontKeeper.isBallMine) {//kick control only game mode fobNitroAndBallKick
			Vector3 controlPos = transform.position + transform.forward * 2; //2 long
			if (Vector3.Distance(opponentPlayer1.transform.position, controlPos) < 1.5f) {//2 long
				opponentPlayer1.iAmKicked(transform.position, myHardDegree, isSuperShoot);
				lastKickTime=Time.time;
				if (isMyCar) {
					// Score is (1 + the victim's whole speed) squared times 510, tripled for a
					// super shot: a speed of 3.7 gives 16 × 510 = 8160, or 24480.
					long myScoreAugment = 
						(1 + (long) opponentPlayer1.transform.rigidbody.velocity.magnitude) * 
						(1 + (long) opponentPlayer1.transform.rigidbody.velocity.magnitude) * 510;
					if (isSuperShoot) {
						myScoreAugment *= 3;
					}
					gameGlobals.gCollisionScore += myScoreAugment; 
					gameScoreOverlayController.setAndShowScore(myScoreAugment);
				}
			} else if (Vector3.Distance(opponentPlayer2.transform.position, controlPos) < 1.5f) {//2 long
				opponentPlayer2.iAmKicked(transform.position, myHardDegree, isSuperShoot);
				lastKickTime=Time.time;
				if (isMyCar) {
					long myScoreAugment =
						(1 + (long) opponentPlayer2.transform.rigidbody.velocity.magnitude) * 
						(1 + (long) opponentPlayer2.transform.rigidbody.velocity.magnitude) * 510;
					if (isSuperShoot) {
						myScoreAugment *= 3;
					}
					gameGlobals.gCollisionScore += myScoreAugment;
					gameScoreOverlayController.setAndShowScore(myScoreAugment);
				}
			}
		}
	}

	/// <summary>
	/// Plays the kick sound, then, unless nitro is on, pushes this car away from the kicker within
	/// radius 15. The force is 900000 + 40000 per kicker difficulty level, for example 1100000 at
	/// 5, and larger for a super kick; JCarBallFrontKeeper is notified last.
	/// </summary>
	public void iAmKicked(Vector3 kickedPosition, int oppHardDegree, bool isSuper){

		jCarFlagScript.playKickedSound(kickedPosition);
		if (myCarBallFrontKeeper.isNitro) {//if i use nitro 
			return;
		}
		if (!isSuper) {
			rigidbody.AddExplosionForce(900000+40000*oppHardDegree, kickedPosition, 15.0F);
		}else{
			rigidbody.AddExplosionForce(1100000+60000*oppHardDegree, kickedPosition, 15.0F);
		}
		myCarBallFrontKeeper.iAmKicked (isSuper);
	}

	public void nitro(){
		myCarBallFrontKeeper.nitro();
	}
	

}
