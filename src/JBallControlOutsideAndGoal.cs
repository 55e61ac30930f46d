/*
 * Keeps the ball inside the pitch and detects goals, once per physics step. FixedUpdate first
 * tests the ball's position against the side markers and the two goal boxes. It reflects and pulls
 * back any axis that crossed a boundary, and restarts the ball through JBallInitScript once it has
 * stayed out for more than 3 seconds. It then calls controlGoal, which updates the goal flags,
 * match scores and bonus counters held in the shared GameLogicControl and GameGlobals objects.
 * Start must find those objects before any step runs, and it zeroes the match goal and possession
 * scores.
 */
using UnityEngine;

public class JBallControlOutsideAndGoal : MonoBehaviour {


    /// <summary>
    /// Side boundary markers: the ball is past an end when its x is above kenarx1 or below kenarx2,
    /// and past a side when its z is above kenarz1 or below kenarz2.
    /// </summary>
    public Transform kenarx1;
    public Transform kenarx2;
    public Transform kenarz1;
    public Transform kenarz2;

    //kale koordinatlari
    public Transform kale1_kenarz1;
    public Transform kale1_kenarz2;
    public Transform kale1_kenarx1;
    public Transform kale2_kenarz1;
    public Transform kale2_kenarz2;
    public Transform kale2_kenarx1;
    public Transform cam;
    public Rigidbody ball;
    private bool ballOutsideX;
    private bool ballOutsideZ;
    /// <summary>
    /// Ball position after the previous step's correction; when an axis goes out, that axis is
    /// snapped back to this value.
    /// </summary>
    private Vector3 oldposition;
    /// <summary>
    /// Goal lines: crossing kale1 toward +x or kale2 toward -x, between that goal's z markers,
    /// counts as a goal in controlGoal.
    /// </summary>
    public Transform kale1;
    public Transform kale2;
    private GameLogicControl gameLogicControl;
    private GameGlobals gameGlobals;

    public AudioClip audioGoal;
    public AudioClip audioGoal2;

    /// <summary>
    /// Time the current out-of-bounds spell began; ballIsOutXY marks that a spell is running, so
    /// the time is taken only at its start.
    /// </summary>
    public float ballOutTime;
    public bool ballIsOutXY;

    private JBallInitScript ballScript;


	// Use this for initialization
	void Start () {

        gameLogicControl = (GameLogicControl)FindObjectOfType(typeof(GameLogicControl));
        gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
        ballScript = (JBallInitScript)FindObjectOfType(typeof(JBallInitScript));

        gameGlobals.myMatchGoalScore = 0;
        gameGlobals.opponentMatchGoalScore = 0;
        gameGlobals.myMatchPosessionScore = 0.0f;
        gameGlobals.opponentMatchPosessionScore = 0.0f;

        ballOutTime = Time.time;
        ballIsOutXY = false;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        // Both flags are recomputed from scratch each step, so a correction applies only in a step
        // where the ball is found outside.
        ballOutsideX = false;
        ballOutsideZ = false;

        //Outside
        if (transform.position.x > kenarx1.position.x)
        {
            // Past the first end line, a ball whose z is outside the first goal's mouth is treated
            // as out on z. Inside the mouth, it counts as out on x only once it goes beyond the
            // goal's back marker kale1_kenarx1.
            if (transform.position.z < kale1_kenarz1.position.z)
            {
                ballOutsideZ = true;
            }
            if (transform.position.z > kale1_kenarz2.position.z)
            {
                ballOutsideZ = true;
            }
            if(!ballOutsideZ)
            {
                if (transform.position.x > kale1_kenarx1.position.x)
                {
                    ballOutsideX = true;
                }
            }
            
        }
        // Mirror test for the opposite end, using the second goal's markers and reversed x
        // comparisons.
        if (transform.position.x < kenarx2.position.x)
        {
            if (transform.position.z < kale2_kenarz1.position.z)
            {
                ballOutsideZ = true;
            }
            if (transform.position.z > kale2_kenarz2.position.z)
            {
                ballOutsideZ = true;
            }
            if(!ballOutsideZ)
            {
                if (transform.position.x < kale2_kenarx1.position.x)
                {
                    ballOutsideX = true;
                }
            }
        }
        if (transform.position.z > kenarz1.position.z)
        {
            ballOutsideZ = true;
        }
        if (transform.position.z < kenarz2.position.z)
        {
            ballOutsideZ = true;
        }
        

        if(ballOutsideX)
        {
            // Bounce on x: the x velocity is negated and x is restored to the previous step's
            // value. For example, a ball crossing at x speed 4 comes back at -4 from where it was.
            ball.velocity = new Vector3(-ball.velocity.x, ball.velocity.y, ball.velocity.z);
            ball.position = new Vector3(oldposition.x, ball.position.y, ball.position.z); 
        }
        if(ballOutsideZ)
        {
            ball.velocity = new Vector3(ball.velocity.x, ball.velocity.y, -ball.velocity.z);
            ball.position = new Vector3(ball.position.x, ball.position.y, oldposition.z); 
        }
        // Stored after the correction, so the next restore point holds the clamped values rather
        // than the out-of-bounds ones.
        oldposition = ball.position;
        
        if (ballOutsideX || ballOutsideZ)
        {
            if (!ballIsOutXY)
            {
                ballOutTime = Time.time;
                ballIsOutXY = true;
            }
            
            // The restart happens only after more than 3 seconds out without a break; coming back
            // inside clears ballIsOutXY, so the next exit starts a new clock.
            if(Time.time - ballOutTime > 3.0f)
            {
                ballScript.restartBall();
            }
        }
        else
        {
            ballIsOutXY = false;
        }

        //Goal Control

        controlGoal();

        
	}

    private void controlGoal()
    {
	    // After a goal, the ball loses 9% of its velocity every physics step. For example, a speed
	    // of 10 drops below 1 after 25 steps.
	    if (gameLogicControl.isGoalScored)
	    {
            rigidbody.velocity *= 0.91f;
	    }
	    else 
	    {
		    // Goals count only while the game status is GAME_RUNNING.
		    if (gameLogicControl.gameStatus == GameLogicControl.GAME_RUNNING)
		    {
			    // A ball beyond the first goal line and between its z markers counts as an
			    // opponent goal.
			    if (transform.position.x > kale1.position.x)
			    {
				    if (transform.position.z > kale1_kenarz1.position.z)
				    {
					    if (transform.position.z < kale1_kenarz2.position.z)
					    {
						    if (!gameLogicControl.isGoalScored)
						    {
                                if (gameGlobals.gGameSoundOn)
                                {
                                    // One of the two goal clips is picked with equal chance and
                                    // played at the camera at volume 0.3.
                                    if (Random.value < 0.5f)
                                    {
                                        gameGlobals.PlayClipAtPoint(audioGoal, cam.transform.position, 0.3f);
                                    }
                                    else
                                    {
                                        gameGlobals.PlayClipAtPoint(audioGoal2, cam.transform.position, 0.3f);
                                    }
                                }
							    // Setting isGoalScored blocks further goals in later steps and
							    // switches this method to damping; gameGoalScoredTime records the
							    // moment.
							    gameLogicControl.isGoalScored = true;
							    gameLogicControl.gameGoalScoredTime = Time.time;
							    gameGlobals.opponentMatchGoalScore++;

							    gameLogicControl.isMyTeamScoredGoal = false;
							    gameLogicControl.isOppTeamScoredGoal = true;
                                // An opponent goal clears the bonus values granted for the last
                                // player goal.
                                gameGlobals.gSmashBonus = 0;
                                gameGlobals.gNitroBonus = 0;
						    }
					    }
				    }
			    }
			    // A ball beyond the second goal line and between its z markers counts for the
			    // player's team.
			    if (transform.position.x < kale2.position.x)
			    {
				    if (transform.position.z > kale2_kenarz1.position.z)
				    {
					    if (transform.position.z < kale2_kenarz2.position.z)
					    {
						    if (!gameLogicControl.isGoalScored)
						    {
                                if (gameGlobals.gGameSoundOn)
                                {
                                    if (Random.value < 0.5f)
                                    {
                                        gameGlobals.PlayClipAtPoint(audioGoal, cam.transform.position, 0.3f);
                                    }
                                    else
                                    {
                                        gameGlobals.PlayClipAtPoint(audioGoal2, cam.transform.position, 0.3f);
                                    }
                                }
							    gameLogicControl.isGoalScored = true;
							    gameLogicControl.gameGoalScoredTime = Time.time;
							    gameGlobals.myMatchGoalScore++;

							    gameLogicControl.isMyTeamScoredGoal = true;
							    gameLogicControl.isOppTeamScoredGoal = false;

                                // Only in quick match type 3 does a player goal grant power-ups.
                                // It gives 2 smash and 1 nitro, plus one more smash per 6 goals of
                                // lead and one more nitro per 8. For example, leading 13 to 0
                                // gives 4 smash and 2 nitro, which are added to the stored counts
                                // and saved.
                                if (gameGlobals.gQuickMatchType == 3)
                                {
                               
                                    gameGlobals.gSmashBonus = 2;
                                    gameGlobals.gNitroBonus = 1;

                                    if (gameGlobals.myMatchGoalScore > gameGlobals.opponentMatchGoalScore)
                                    {
                                        gameGlobals.gSmashBonus += Mathf.FloorToInt((gameGlobals.myMatchGoalScore - gameGlobals.opponentMatchGoalScore) / 6);
                                        gameGlobals.gNitroBonus += Mathf.FloorToInt((gameGlobals.myMatchGoalScore - gameGlobals.opponentMatchGoalScore) / 8);
                                    }

                                    gameGlobals.gSmashCount += gameGlobals.gSmashBonus;
                                    gameGlobals.gNitroCount += gameGlobals.gNitroBonus;

                                    gameGlobals.saveTotalCashAndPowerAndMagnets();
                                }
						    }
				    }
			    }
            }
		    }
	    }
    }
    }
