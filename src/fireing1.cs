/*
 * Fires the player's broadside cannons. A D or A key press fires right or left at once. With the
 * mouse held, a press in the bottom quarter of the screen records an x position, and dragging
 * higher up more than 10 pixels right or left of it fires that side, limited by shotTimer. Each
 * shot spawns a cannonball at every gun on that side.
 */
using System.Collections.Generic;
using UnityEngine;

public class fireing1 : MonoBehaviour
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
            // The timer only counts down while at least 1, and firing needs 1 or less, so the
            // cooldown is about shotDelay minus 1 seconds; shotDelay 3 gives roughly 2 seconds.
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
            if (Input.mousePosition.y < Screen.height / 4)
            {
                previousMouseX = Input.mousePosition.x;
            }
            else
            {
                // Holding the drag past the threshold keeps firing each time the cooldown ends,
                // since previousMouseX is not reset here.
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
                // Shots inherit the ship's current velocity, then get a sideways push along this
                // object's right axis, negated for the left guns.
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
