/*
 * Holds the same firing logic as fireing1 and also reads keyboard and mouse input. A and D key
 * presses fire the left or right guns directly, and a mouse drag that starts in the bottom quarter
 * of the screen and moves more than 10 pixels sideways fires that side when shotTimer allows.
 * Every gun on the chosen side spawns one cannonball.
 */
using System.Collections.Generic;
using UnityEngine;

public class fireingEnemy : MonoBehaviour
{
    public float shotTimer;
    public float shotDelay;
    public float previousMouseX;
    public int cannonThrust;
    public GameObject getValocityFrom;
    public List<GameObject> gunsL;
    public List<GameObject> gunsR;
    public GameObject cannonball;
    public bool fireGunsLeft;
    public bool fireGunsRight;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //decrementing the shot timer
        if (shotTimer >= 1)
        {
            // Decrements only while shotTimer is 1 or more, and swipe shots need it at 1 or below;
            // with shotDelay 4, the next swipe shot comes after about 3 seconds.
            shotTimer -= 1 * Time.deltaTime;
        }

        //shooting the cannons
        if (Input.GetKeyDown(KeyCode.D))
        {
           fireGunsRight = true;
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            fireGunsLeft = true;
        }

        if (Input.GetMouseButton(0))
        {
            // Presses in the bottom quarter set the reference x; presses above it are compared
            // against that reference.
            if (Input.mousePosition.y < Screen.height / 4)
            {
                previousMouseX = Input.mousePosition.x;
            }
            else
            {
                if(shotTimer <= 1)
                {
                    if (Input.mousePosition.x - 10 > previousMouseX)
                    {
                        fireGunsRight = true;
                        shotTimer = shotDelay;
                    }
                    if (Input.mousePosition.x + 10 < previousMouseX)
                    {
                        fireGunsLeft = true;
                        shotTimer = shotDelay;
                    }
                }
                
            }
        }

        if (fireGunsRight)
        {
            for (int i = 0; i < gunsR.Count; i++)
            {
                GameObject shot = Instantiate(cannonball, gunsR[i].transform.position, gunsR[i].transform.rotation);
                // Each ball starts with getValocityFrom's velocity so it moves with the firing
                // ship, plus a one-off force along this object's right axis, reversed for the left
                // side.
                shot.GetComponent<Rigidbody>().velocity = getValocityFrom.GetComponent<Rigidbody>().velocity;
                shot.GetComponent<Rigidbody>().AddForce(transform.right * cannonThrust);
            }
            fireGunsRight = false;
        }
        if (fireGunsLeft)
        {
            for (int i = 0; i < gunsL.Count; i++)
            {
                GameObject shot = Instantiate(cannonball, gunsL[i].transform.position, gunsL[i].transform.rotation);
                shot.GetComponent<Rigidbody>().velocity = getValocityFrom.GetComponent<Rigidbody>().velocity;
                shot.GetComponent<Rigidbody>().AddForce(transform.right * cannonThrust * -1);
            }
            fireGunsLeft = false;
        }
    }
}
