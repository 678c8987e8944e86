/*
 * Moves this object to the world origin when a cannonBall-tagged collider enters its trigger.
 */
using UnityEngine;

public class tentHit : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "cannonBall")
        {
            this.gameObject.transform.position = new Vector3(0, 0, 0);

            
           
        }
    }
}
