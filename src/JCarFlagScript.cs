/*
 * Reacts to the car's collisions: it pushes the car away from contacts, plays impact sounds and,
 * for the player's car, scores hits on opponents with the car's front. OnCollisionEnter drives all
 * of this, using the sound helpers and the GameGlobals and GameScoreOverlayController objects
 * found in Start. The sound helpers play clips only when gGameSoundOn is set.
 */
using UnityEngine;

public class JCarFlagScript : MonoBehaviour {
    
    public bool isFlagCaptured;

    public AudioClip soundColl;
    
    public AudioClip vechileImpact1;
    public AudioClip vechileImpact2;
    public AudioClip vechileImpact3;
    public AudioClip vechileImpact4;
    
    public AudioClip kickImpact1;
    public AudioClip kickImpact2;
    public AudioClip kickImpact3;
    public AudioClip kickImpact4;
    
    public AudioClip electrikShock;

    public JCar myJCar;

    public int materialChangeCounter;

    public float materialChangeCounterTime;
    public JMaterialChangerScript matScript;
    public GameLogicControl gameLogicControl;

    public GameGlobals gameGlobals;

    public bool isMyCar;

    private GameScoreOverlayController gameScoreOverlayController;

	// Use this for initialization
	void Start () {
        materialChangeCounterTime = Time.time;
        myJCar = (JCar)GetComponent(typeof(JCar));
        matScript = (JMaterialChangerScript)GetComponent(typeof(JMaterialChangerScript));

        gameLogicControl = (GameLogicControl)FindObjectOfType(typeof(GameLogicControl));
        gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
        materialChangeCounter = 0;
        gameScoreOverlayController = (GameScoreOverlayController)FindObjectOfType(typeof(GameScoreOverlayController));
    }

	// Update is called once per frame
	void Update () {
       
	}

    void OnCollisionEnter(Collision collision)
    {
        
        // Any object whose collider name lacks "Field" causes an explosion force of 30000 with
        // radius 20 at the first contact point, shoving this car away from what it hit.
        if (!collision.collider.name.Contains("Field"))
        {
            if (collision.contacts.Length > 0)
            {
                rigidbody.AddExplosionForce(30000.0f, collision.contacts[0].point, 20.0f);
            }
        }


        // Contacts with the ball make no impact sound; other collisions pass their relative speed,
        // and playImpactSound plays only above 1.
        if (!collision.collider.name.Contains("ball"))
        {
            playImpactSound(collision.relativeVelocity.magnitude);
        }

        // Scoring applies only to the player's car and to impacts with a relative speed of at
        // least 1.
        if (!isMyCar)
        {
            return;
        }

        if (collision.relativeVelocity.magnitude < 1.0f)
        {
            return;
        }

        // Only hits on objects named with "opponentjeep" score, and only when that object's
        // position is within 2.5 of a point 2.3 units ahead of this car.
        Vector3 carFrontCenter = transform.position + transform.forward * 2.3f;

        //topa etki edebilmesi icin gerekli coordinatlar
        if (Vector3.Distance(collision.transform.position, carFrontCenter) < 2.5f && collision.collider.name.Contains("opponentjeep"))
        {
            // Relative speed is cut to a whole number before squaring; for example, 7.6 becomes 7
            // and gives 4900 points. The points are added to the collision total and shown on the
            // overlay.
            long newPoints = (long)(collision.relativeVelocity.magnitude) * (long)(collision.relativeVelocity.magnitude) * 100;
            gameGlobals.gCollisionScore += newPoints;
            gameScoreOverlayController.setAndShowScore(newPoints);
        }
        

    }

    /// <summary>
    /// For speeds above 1, the quarter a random draw falls in picks one of four impact clips,
    /// played at volume 0.7.
    /// </summary>
    public void playImpactSound(float vel)
    {
        
        if (vel > 1.0f)
        {
            float rnd = Random.value;
            if (gameGlobals.gGameSoundOn && rnd > 0.0f && rnd < 0.25f)
            {
                AudioSource.PlayClipAtPoint(vechileImpact1, transform.position, 0.7f);
            }
            else if (gameGlobals.gGameSoundOn && rnd >= 0.25f && rnd < 0.5f)
            {
                AudioSource.PlayClipAtPoint(vechileImpact2, transform.position, 0.7f);
            }
            else if (gameGlobals.gGameSoundOn && rnd >= 0.5f && rnd < 0.75f)
            {
                AudioSource.PlayClipAtPoint(vechileImpact3, transform.position, 0.7f);
            }
            else if (gameGlobals.gGameSoundOn && rnd >= 0.75f)
            {
                AudioSource.PlayClipAtPoint(vechileImpact4, transform.position, 0.7f);
            }
        }

    }

    /// <summary>
    /// Uses the same four-way random pick among the kick clips at volume 0.6, at the given
    /// position, with no speed threshold.
    /// </summary>
    public void playKickedSound(Vector3 position)
    {
        float rnd = Random.value;
        if (gameGlobals.gGameSoundOn && rnd > 0.0f && rnd < 0.25f)
        {
            AudioSource.PlayClipAtPoint(kickImpact1, position, 0.6f);
        }
        else if (gameGlobals.gGameSoundOn && rnd >= 0.25f && rnd < 0.5f)
        {
            AudioSource.PlayClipAtPoint(kickImpact2, position, 0.6f);
        }
        else if (gameGlobals.gGameSoundOn && rnd >= 0.5f && rnd < 0.75f)
        {
            AudioSource.PlayClipAtPoint(kickImpact3, position, 0.6f);
        }
        else if (gameGlobals.gGameSoundOn && rnd >= 0.75f)
        {
            AudioSource.PlayClipAtPoint(kickImpact4, position, 0.6f);
        }
    }
}
