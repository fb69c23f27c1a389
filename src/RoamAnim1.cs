/*
 * Moves an animal near the object tagged "Dino". Each frame while alive, it measures the distance
 * from Animal1 to that object and, within DistanceToFind, turns, moves forward or back at
 * Animal1Speed, and plays a walk or run clip. Hitting a "Tree" flips TowardsDino. Hitting a
 * "Dinos"-tagged object plays the death clip and stops all further updates. SpeedToLook ramps up
 * in range, ramps down out of range, and scales the point that is looked at.
 */
using UnityEngine;

public class RoamAnim1 : MonoBehaviour {
    
    
    public GameObject Animal1;
    public float Animal1Speed;
    
    public GameObject Dinos;
    
    float DistanceBt;
    float SpeedToLook = 0;
    public int DistanceToFind;
    
   
    
    public bool TowardsDino;
    public bool Is_ToFixAngle;
    
    public bool Is_Died = false;

    public bool Is_Hunt = false;
    
	// Use this for initialization
	void Start () {
        // The target is found by the tag "Dino", while the death check in OnCollisionEnter matches
        // the tag "Dinos".
        Dinos = GameObject.FindWithTag("Dino").gameObject;
        Is_Died = false;
        if(gameObject.GetComponent<AudioSource>() != null)
        {
            gameObject.GetComponent<AudioSource>().loop = true;
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (!Is_Died)
        {
            FindDist();
            if (DistanceBt <= DistanceToFind)
            {
                LookingToDino();
                // In effect, MoveForward runs whenever Is_ToFixAngle is set, and MoveBack runs
                // otherwise.
                if (TowardsDino && !Is_ToFixAngle)
                {
                    MoveBack();
                }
                else if (Is_ToFixAngle && TowardsDino)
                {
                    MoveForward();
                }
                else if (!TowardsDino && Is_ToFixAngle)
                {
                    MoveForward();
                }
                else
                {
                    MoveBack();
                }

                if (Is_Hunt)
                {
                    // In range, SpeedToLook gains 0.01 here and 0.01 again below, so 0.02 per
                    // frame. From 0 it passes 2 after about 100 frames and can end slightly above
                    // 2. The steps count per frame, not per second.
                    if (SpeedToLook <= 2)
                    {
                        SpeedToLook += 0.01f;
                    }
                    Animal1.GetComponent<Animation>().CrossFade("RunNew");
                    // Hunting sets the speed to 5, and the walk branch never sets it back.
                    Animal1Speed = 5;
                }
                else
                {
                    if (SpeedToLook <= 2)
                    {
                        SpeedToLook += 0.01f;
                    }
                    Animal1.GetComponent<Animation>().CrossFade("WalkNew");
                }

                if (SpeedToLook <= 2)
                {
                    SpeedToLook += 0.01f;
                }
            }
            else
            {
                if (SpeedToLook > 0)
                {
                    // Out of range, SpeedToLook falls 0.01 per frame and can stop just below zero.
                    SpeedToLook -= 0.01f;
                }
            }
        }
	}

    void MoveBack()
    {
        Animal1.transform.Translate(Vector3.back * Time.deltaTime * Animal1Speed);
    }

    void MoveForward()
    {
        Animal1.transform.Translate(Vector3.forward * Time.deltaTime * Animal1Speed);
    }

    void FindDist()
    {
        DistanceBt = Vector3.Distance(Animal1.transform.position, Dinos.transform.position);
    }

    void LookingToDino()
    {
        if (TowardsDino && !Is_ToFixAngle)
        {
            // The first three branches rotate this object's transform, not Animal1. The look point
            // is SpeedToLook times the animal's position, minus or plus the dino's position. At
            // SpeedToLook 0 it reduces to the negated or plain dino position.
            transform.LookAt((SpeedToLook * Animal1.transform.position) - Dinos.transform.position);
        }
        else if (TowardsDino && Is_ToFixAngle)
        {
            transform.LookAt((SpeedToLook * Animal1.transform.position) + Dinos.transform.position);
        }
        else if (!TowardsDino && Is_ToFixAngle)
        {
            transform.LookAt((SpeedToLook * Animal1.transform.position) - Dinos.transform.position);
        }
        else
        { 
            // With neither flag set, Animal1 itself turns to face the dino directly.
            Animal1.transform.LookAt(Dinos.transform);
        }
    }



    void OnCollisionEnter(Collision Obj)
    {
        // Each tree hit flips TowardsDino, which switches both the look branch and the move
        // direction.
        if(Obj.gameObject.tag == "Tree")
        {
            if (TowardsDino)
            {
                TowardsDino = false;
            }
            else
            {
                TowardsDino = true;
            }
        }
        if (Obj.gameObject.tag == "Dinos" && !Is_Died)
        {
            Animal1.GetComponent<Animation>().Play("DieNew");
            print("Dino");
            if (gameObject.GetComponent<AudioSource>() != null)
            {
                // With looping off, the current sound plays out and stops. Is_Died then stops all
                // movement in Update.
                gameObject.GetComponent<AudioSource>().loop = false;
            }
            Is_Died = true;
        }
    }
}
