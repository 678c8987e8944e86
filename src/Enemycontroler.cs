/*
 * Steers an enemy ship toward the object tagged Player each physics step, aiming at a randomly
 * jittered point. It turns broadside when close and destroys itself once it is too far away. Start
 * finds the player once, and FixedUpdate assumes that object still exists.
 */
using UnityEngine;

public class Enemycontroler : MonoBehaviour
{

    public int KillDistance;
    public Vector3 lookPos;
    public float aimOfsetCounter;
    public float aimOfsetDelay;
    public float aimOfsetMax;
    public int speed;
    public float distanceToShootFrom;
    public float rotationSpeed;
    public Vector3 playerTargetOfset;
    public GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }
    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the counter drops by about
        // one per second. The reset happens below 1, not at 0, so with aimOfsetDelay 3 a new
        // offset is chosen roughly every 2 seconds.
        aimOfsetCounter -= 1 * Time.deltaTime;
        if (aimOfsetCounter < 1)
        {
            
            // Both offsets fall between 0 and aimOfsetMax, so the aim point only shifts toward
            // positive x and z.
            playerTargetOfset = new Vector3(Random.Range(0, aimOfsetMax), 0, Random.Range(0, aimOfsetMax));
            aimOfsetCounter = aimOfsetDelay;
        }
            // A constant forward push every step; the turning below only changes which way that
            // force points.
            gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * speed, ForceMode.Force);

        if (Vector3.Distance(gameObject.transform.position, player.transform.position) < distanceToShootFrom)
        {
            lookPos = (player.transform.position + playerTargetOfset) - transform.position;
            //in the right
            if (Quaternion.LookRotation(lookPos).y > 0)
            {
                lookPos.y = 0;
                // Within shooting range the facing is offset by 90 degrees, one way or the other
                // depending on the sign of the look rotation's y component, so a side of the ship
                // points at the target instead of the bow.
                Quaternion rotation = Quaternion.LookRotation(lookPos) * Quaternion.Euler(0, -90, 0);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationSpeed);
            }
            else
            {
                lookPos.y = 0;
                Quaternion rotation = Quaternion.LookRotation(lookPos) * Quaternion.Euler(0, 90, 0);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationSpeed);
            }
        }
        else
        {
            lookPos = (player.transform.position + playerTargetOfset) - transform.position;

            lookPos.y = 0;
            Quaternion rotation = Quaternion.LookRotation(lookPos) * Quaternion.Euler(0, 0, 0);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationSpeed);
        }

        // Uses the true player position, not the jittered target; beyond KillDistance the enemy is
        // destroyed, not pooled.
        if (Vector3.Distance(gameObject.transform.position, player.transform.position) > KillDistance)
        {
            Destroy(gameObject);
        }
    }
}
