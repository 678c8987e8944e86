/*
 * Subtracts 100 from the healthScrypt health of any Player-tagged collider entering this trigger.
 */
using UnityEngine;

public class tentAtack : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {


            other.GetComponent<healthScrypt>().health -= 100;
           
        }
    }
}
