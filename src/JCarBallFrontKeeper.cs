/*
 * Lets a car hold the ball in front of it and sets the car's engine torque. Each physics step,
 * while GameGlobals.gIsToKeepBallInFront is set, it ends expired nitro and kicked states. It then
 * pulls a nearby ball toward a point 2.3 units ahead of the car and adds the time the ball was
 * held to the shared possession scores. Last, it recomputes JCar torque from team difficulty, game
 * position, nitro and kicked state. nitro and iAmKicked are the public ways to change that state.
 */
using UnityEngine;

public class JCarBallFrontKeeper : MonoBehaviour {

    public Rigidbody ball;
    public bool isBallMine;
    private GameLogicControl gameLogicControl;
    private GameGlobals gameGlobals;
    private JCarPlayer carPlayer;

    public bool isMyTeam;

    /// <summary>
    /// Time the current possession began; meaningful only while isBallMine is true.
    /// </summary>
    public float isBallMineStartTime;
    public bool isIamKicked;
    /// <summary>
    /// For a super kick this holds a time 20 seconds ahead, which stretches the 3-second expiry to
    /// 23 seconds.
    /// </summary>
    public float isIamKickedTime;
    public bool isIamKickedSuper;

    public bool isNitro;
    public float isNitroTime;

	// Use this for initialization
	void Start () {

        gameLogicControl = (GameLogicControl)FindObjectOfType(typeof(GameLogicControl));
        gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
        carPlayer = (JCarPlayer)GetComponent(typeof(JCarPlayer));

        isBallMine = false;
        isIamKicked = false;
        isIamKickedTime = Time.time;
        isIamKickedSuper = false;
        // Must run after the lookups above, since it reads carPlayer and gameGlobals.
        setHardDegreesOfTeams();
	}


    /// <summary>
    /// Torque rules: a hardDegree of 5 gives 530 normally, or 550 at game position 2. Nitro raises
    /// the player's team to 900, opponents lose 160 in quick match type 0, and a super kick drops
    /// either side to 30.
    /// </summary>
    private void setHardDegreesOfTeams()
    {
        if (isIamKickedSuper)
        {
            ((JCar)GetComponent(typeof(JCar))).torque = 30.0f;
        }
        else 
        {
            if (isMyTeam)
            {
                if (carPlayer.myGamePosition == 2)
                {
                    ((JCar)GetComponent(typeof(JCar))).torque = 520.0f + 6.0f * gameGlobals.gTeamList[gameGlobals.gMyTeamId].hardDegree;

                }
                else
                {
                    ((JCar)GetComponent(typeof(JCar))).torque = 500.0f + 6.0f * gameGlobals.gTeamList[gameGlobals.gMyTeamId].hardDegree;
                }

                if(isNitro)
                {
                    ((JCar)GetComponent(typeof(JCar))).torque = 900.0f;
                }
            }
            else
            {
                if (carPlayer.myGamePosition == 2)
                {
                    ((JCar)GetComponent(typeof(JCar))).torque = 520.0f + 6.0f * gameGlobals.gTeamList[gameGlobals.gOppTeamId].hardDegree;
                }
                else
                {
                    ((JCar)GetComponent(typeof(JCar))).torque = 500.0f + 6.0f * gameGlobals.gTeamList[gameGlobals.gOppTeamId].hardDegree;
                }


                if (gameGlobals.gQuickMatchType == 0)
                {
                    ((JCar)GetComponent(typeof(JCar))).torque = ((JCar)GetComponent(typeof(JCar))).torque - 160.0f;
                }
            }
        }

    }

	// Update is called once per frame
	void FixedUpdate ()
    {

        if(gameGlobals.gIsToKeepBallInFront)
        {
            controlNitro();
            controlIAmKicked();
            controlBallMAgnetism();
            setHardDegreesOfTeams();
        }
	}

    private void controlAngularVelocity()
    {
        if (gameGlobals.gQuickMatchType == 0)
        {
            Vector3 localAngularVelocity = transform.InverseTransformDirection(rigidbody.angularVelocity);

             rigidbody.angularVelocity = new Vector3(localAngularVelocity.x * 0.9f, localAngularVelocity.y, localAngularVelocity.z * 0.9f);
        }else if (gameGlobals.gQuickMatchType == 3)
        {
            Vector3 localAngularVelocity = transform.InverseTransformDirection(rigidbody.angularVelocity);
            rigidbody.angularVelocity = new Vector3(0.0f, localAngularVelocity.y, 0.0f);
        }
    }



    public float getHowLongBallMine()
    {
        return Time.time - isBallMineStartTime;
    }
    private void controlBallMAgnetism()
    {
        // A goal or a kick ends possession, crediting the time held to the right team first.
        if (gameLogicControl.isGoalScored || isIamKicked)
        {
            if (isBallMine)
            {
                if (isMyTeam)
                {
                    gameGlobals.myMatchPosessionScore += Time.time - isBallMineStartTime;
                }
                else
                {
                    gameGlobals.opponentMatchPosessionScore += Time.time - isBallMineStartTime;
                }
            }

            isBallMine = false;
        }
        else
        {

            Vector3 carFrontCenter = transform.position + transform.forward * 2.3f;

            //topa etki edebilmesi icin gerekli coordinatlar
            
            if (Vector3.Distance(ball.position, carFrontCenter) < 2.5)
            {
                // Pulls the ball toward the front point with the vertical part cut to a tenth. The
                // size is 600 times (0.5 + distance), so a ball 2 units away gets 1500 and one at
                // 0.5 gets 600; inside the 2.5 radius the pull grows with distance.
                Vector3 forcev = carFrontCenter - ball.position;
                forcev.Normalize();
                forcev.y = forcev.y * 0.1f;
                float supClose = 0.5f + Vector3.Distance(ball.position, carFrontCenter);
                ball.AddForce(forcev * 600.0f * supClose);
            }

            // Within 1.5 units the ball counts as held; the start time is taken only on the step
            // it becomes held.
            if (Vector3.Distance(ball.position, carFrontCenter) < 1.5)
            {
                if (!isBallMine)
                {
                    isBallMineStartTime = Time.time;
                }
                isBallMine = true;
            }
            else
            {
                // On losing the ball, the time it was held is added to the team's possession score
                // once, since isBallMine is cleared right after.
                if (isBallMine)
                {
                    if (isMyTeam)
                    {
                        gameGlobals.myMatchPosessionScore += Time.time - isBallMineStartTime;
                    }
                    else
                    {
                        gameGlobals.opponentMatchPosessionScore += Time.time - isBallMineStartTime;
                    }
                }
                isBallMine = false;
            }
        }
    }

    public void controlIAmKicked()
    {
        if (isIamKicked && Time.time - isIamKickedTime > 3.0f)
        {
            isIamKicked = false;
            isIamKickedSuper = false;
        }

    }
    /// <summary>
    /// Ignored during nitro. A normal kick lasts 3 seconds; a super kick sets the time 20 seconds
    /// ahead and cuts torque to 30 until it ends.
    /// </summary>
    public void iAmKicked(bool isSuper)
    {
        if(isNitro)
        {
            return;
        }
        isIamKicked = true;

        if (isSuper)
        {
            isIamKickedSuper = isSuper;
            isIamKickedTime = Time.time + 20.0f;
        }
        else
        {
            isIamKickedTime = Time.time;
        }
    }

    /// <summary>
    /// Uses one stored nitro only when none is active and the count is positive, then saves.
    /// controlNitro ends it after 15 seconds.
    /// </summary>
    public void nitro()
    {
        if (!isNitro && gameGlobals.gNitroCount > 0)
        {
            gameGlobals.gNitroCount--;
            isNitro= true;
            isNitroTime = Time.time;
            gameGlobals.saveTotalCashAndPowerAndMagnets();
        }
    }

    public void controlNitro()
    {
        if(isNitro && Time.time - isNitroTime > 15.0f)
        {
            isNitro = false;
        }
    }
}
