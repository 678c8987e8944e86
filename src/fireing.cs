/*
 * Fires the ship's cannons from a pool of 50 inactive cannonball copies made at start. Each frame
 * it casts two fans of RayCount parallel rays, left and right of shotRayLocation. A hit on an
 * object tagged target sets that side to fire when the shared shotTimer allows. Unless
 * ignorePlayerInput is set, the A and D keys do the same. A firing side takes one free ball per
 * gun, places it on the gun, gives it the ship's velocity plus a sideways push, and clears its
 * flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class fireing : MonoBehaviour
{
    public GameObject ship;
    public bool showRays;
    public GameObject audiomanager;
    
    public GameObject AmunitionPoolHolder;
    public GameObject lazerL;
    public GameObject lazerR;

    /// <summary>
    /// A ball counts as free while it is inactive in the hierarchy, so whatever deactivates it
    /// returns it to the pool.
    /// </summary>
    public List<GameObject> bullitList;

    public GameObject shotRayLocation;
    public int RayCount;
    public float raySpacing;
    public int shotDetectionDistance;
    public string target;

    public GameObject chestCheck;

    public bool ignorePlayerInput;

    /// <summary>
    /// Shared by both sides, for ray hits and key presses alike. A shot is allowed only at 1 or
    /// below.
    /// </summary>
    public float shotTimer;
    public float shotDelay;


    public float previousMouseX;
    
    public int cannonThrust;

    public GameObject getValocityFrom;
    public List<GameObject> gunsL;
    public List<GameObject> gunsR;
    public GameObject cannonball;
    public GameObject soundAndParticles;

    public bool fireGunsLeft;
    public bool fireGunsRight;

    // Start is called before the first frame update
    void Start()
    {
        audiomanager = GameObject.FindGameObjectWithTag("audiomanager");
        AmunitionPoolHolder = GameObject.FindGameObjectWithTag("AmunitionPoolHolder");

        bullitList = new List<GameObject>();        
        
        
        // The pool size is fixed. With all 50 balls active, a gun that finds no free ball doesn't
        // shoot.
        for (int i = 0; i < 50; i++)
        {
            GameObject newbullit = Instantiate(cannonball);
            newbullit.SetActive(false);
            bullitList.Add(newbullit);
            newbullit.transform.SetParent(AmunitionPoolHolder.transform);
        }

        chestCheck = GameObject.Find("testclicklovcationforchest");
    }

    // Update is called once per frame
    void Update()
    {
        if (!ignorePlayerInput)
        {//update lazzers
            lazerL.transform.localPosition = new Vector3(shotDetectionDistance *-1, 0, 0);
            lazerL.transform.localScale = new Vector3(shotDetectionDistance*2, .1f,.1f);
        }

       
        for (int i = 0; i < RayCount; i++)
        {
            if (showRays)
            {
                // Ray i starts along shotRayLocation's forward at RayCount·raySpacing/2 −
                // (raySpacing·i + raySpacing/2), which centres the fan on the origin. For RayCount
                // 3 and spacing 2 the offsets are 2, 0 and −2.
                Debug.DrawRay((shotRayLocation.transform.position + (RayCount* raySpacing/2 - (raySpacing *i + (raySpacing /2))) * shotRayLocation.transform.forward), shotRayLocation.transform.TransformDirection(Vector3.left) * shotDetectionDistance, Color.yellow);
            }
            
            RaycastHit leftRaycastHit;

            // Each ray looks to shotRayLocation's local left, up to shotDetectionDistance. Only
            // the closest collider is reported, so anything in front of a target hides it.
            if (Physics.Raycast(shotRayLocation.transform.position + (RayCount* raySpacing/2 - (raySpacing *i + (raySpacing /2))) * shotRayLocation.transform.forward, shotRayLocation.transform.TransformDirection(Vector3.left), out leftRaycastHit, shotDetectionDistance))
            {
                if (leftRaycastHit.transform.gameObject.tag == target)
                {
                    //check if shot timer is allowing a shot
                    if (shotTimer <= 1)
                    {
                        // Resetting the timer here also blocks the right-hand fan below in this
                        // frame unless shotDelay is 1 or less.
                        fireGunsLeft = true;
                        shotTimer = shotDelay;
                    }
                }
            }
        }

        if (!ignorePlayerInput)
        {//update lazzers
            lazerR.transform.localPosition = new Vector3(shotDetectionDistance, 0, 0);
            lazerR.transform.localScale = new Vector3(shotDetectionDistance*2, .1f,.1f);
        }

        
        for (int i = 0; i < RayCount; i++)
        {
            //debug ray to see lazzers in editor
            if (showRays)
            {
                Debug.DrawRay((shotRayLocation.transform.position + (RayCount* raySpacing/2 - (raySpacing *i + (raySpacing /2))) * shotRayLocation.transform.forward), shotRayLocation.transform.TransformDirection(Vector3.right) * shotDetectionDistance, Color.yellow);    
            }
            
            RaycastHit rightRaycastHit;

            // The same fan, mirrored to shotRayLocation's right.
            if (Physics.Raycast(shotRayLocation.transform.position + (RayCount* raySpacing/2 - (raySpacing *i + (raySpacing /2))) * shotRayLocation.transform.forward, shotRayLocation.transform.TransformDirection(Vector3.right), out rightRaycastHit, shotDetectionDistance))
            {
                if (rightRaycastHit.transform.gameObject.tag == target)
                {
                    //check if shot timer is allowing a shot
                    if (shotTimer <= 1)
                    {
                        fireGunsRight = true;
                        shotTimer = shotDelay;
                            
                    }
                    
                }
            }
        }

        //if the shot timer is over 1 than slowly tick it down until it reaches it
        if (shotTimer >= 1)
        {
            // Counts down one unit per second. With shotDelay 3, the next shot is allowed after
            // about 2 seconds, since firing needs 1 or below.
            shotTimer -= 1*Time.deltaTime;
        }

        
        
        if (!ignorePlayerInput)
        {//allow the player canports to fire
            if (shotTimer <= 1)
            {
                // GetKeyDown is true only in the frame the key goes down, so holding D fires once.
                if (Input.GetKeyDown(KeyCode.D))
                {
                    fireGunsRight = true;
                        
                    shotTimer = shotDelay;

                            
                }

                if (Input.GetKeyDown(KeyCode.A))
                {
                    
                    fireGunsLeft = true;
                        
                    shotTimer = shotDelay;
                    
                }
            }
        }

        // Mouse y is measured from the bottom of the screen, so this records x only while the
        // pointer is in the bottom quarter.
        if (Input.mousePosition.y < Screen.height / 4)
        {
            previousMouseX = Input.mousePosition.x;
        }
        
        if (fireGunsRight)
        {
            
            // The sound plays once per volley, not once per gun.
            audiomanager.GetComponent<audioManager>().PlayExplotion();
            for (int e = 0; e < gunsR.Count; e++)
            {
                // First fit: each gun takes the first inactive ball. That ball is active by the
                // time the next gun scans, so guns get distinct balls.
                for (int i = 0; i < bullitList.Count; i++)
                {
                    if (!bullitList[i].activeInHierarchy)
                    {
                        bullitList[i].transform.position = gunsR[e].transform.position;
                        bullitList[i].transform.rotation = gunsR[e].transform.rotation;
                        bullitList[i].SetActive(true);
                        bullitList[i].GetComponent<Rigidbody>().velocity = ship.GetComponent<Rigidbody>().velocity;
                        // Default Force mode spreads cannonThrust over one physics step. With
                        // cannonThrust 1000, a step of 0.02 and mass 1, the ball gains 20 units
                        // per second along this object's right.
                        bullitList[i].GetComponent<Rigidbody>().AddForce(transform.right*cannonThrust);
                        break;
                    }   
                }
                                     
            }

            // Clearing the flag makes each trigger fire a single volley.
            fireGunsRight = false;
        }
        
        if (fireGunsLeft)
        {
            audiomanager.GetComponent<audioManager>().PlayExplotion();
            for (int e = 0; e < gunsL.Count; e++)
            {
                for (int i = 0; i < bullitList.Count; i++)
                {
                    if (!bullitList[i].activeInHierarchy)
                    {
                        bullitList[i].transform.position = gunsL[e].transform.position;
                        bullitList[i].transform.rotation = gunsL[e].transform.rotation;
                        bullitList[i].SetActive(true);
                        bullitList[i].GetComponent<Rigidbody>().velocity = ship.GetComponent<Rigidbody>().velocity;
                        // Left guns push along negative right, the mirror of the right side.
                        bullitList[i].GetComponent<Rigidbody>().AddForce(transform.right*(cannonThrust*-1));
                        break;
                    }
                    
                }
                
            }

            fireGunsLeft = false;
        }

    }
}
