/*
 * Pickup that, while the player stays in its trigger, slides toward the player. Once within one
 * unit, it plays the treasure sound, grants health or treasure, and destroys itself.
 */
using UnityEngine;

public class collectable : MonoBehaviour
{
    public GameObject audiomanager;
    public bool giveHealth;
    public int value;
    public GameObject treasureManagment;
    public GameObject dingSound;
    public float magnetSpeed;

    void Start()
    {
        // Both helpers are looked up once: the audio manager by tag, the treasure object by name.
        audiomanager = GameObject.FindGameObjectWithTag("audiomanager");
        treasureManagment = GameObject.Find("treasureManagment");
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (Vector3.Distance(gameObject.transform.position, other.transform.position) < 1)
            {
                audiomanager.GetComponent<audioManager>().PlayTreasure();
                if (giveHealth)
                {
                    // Health is capped at MaxHealth: with health 90, MaxHealth 100 and value 20,
                    // the result is 100, not 110.
                    if (other.GetComponent<healthScrypt>().health + value > other.GetComponent<healthScrypt>().MaxHealth)
                    {
                        other.GetComponent<healthScrypt>().health = other.GetComponent<healthScrypt>().MaxHealth;
                    }
                    else
                    {
                        other.GetComponent<healthScrypt>().health += value;
                    }


                }
                else
                {

                    treasureManagment.GetComponent<treasureManagment>().treasure += value;
                }
                Destroy(gameObject);
            }
            else
            {
                // OnTriggerStay runs once per physics step, so magnetSpeed is a distance per step,
                // not per second.
                transform.position = Vector3.MoveTowards(transform.position, other.transform.position, magnetSpeed);

            }

        }
    }
}
