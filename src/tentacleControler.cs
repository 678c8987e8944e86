/*
 * Drives one kraken tentacle while the kraken head's health is above zero: it wanders around a
 * rest point on a timer, chases the player when it holds the shared attacker slot on
 * tenticleManager, and moves its staber part toward tenticleY. A Player entering the trigger
 * forces the staber up for three seconds. Once health reaches zero the wander loop stops
 * restarting and Update moves nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tentacleControler : MonoBehaviour
{
    public GameObject krakenHead;

    public int UpChance;
    public bool surfacing;
    public float surfaceSpeed;

    public GameObject atackingTenticle;
    public GameObject tentacleManager;
    public float distanceToAtack;
    public Vector3 StartPoint;
    public float movementSpeed;
    public Vector3 nextPosition;
    public float changePositonDelay;
    public float movmentAmount;
    public GameObject foamPrefab;
    public GameObject staber;
    public GameObject player;
    public float tenticleY;
    /// <summary>
    /// Takes StartPoint where the tentacle is placed, so during the 2 s wait the leash measures from
    /// there while nextPosition is still zero; the rest position is where it sits when the wait ends.
    /// </summary>
    IEnumerator Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        StartPoint =  this.gameObject.transform.position;
        yield return new WaitForSeconds(2);
        StartPoint =  this.gameObject.transform.position;
        StartCoroutine(StartMovment());
    }
    /// <summary>
    /// Wander loop: waits changePositonDelay plus 0 or 1 s, picks a point within movmentAmount of
    /// StartPoint on x and z, rerolls the staber height unless surfacing, then restarts itself;
    /// health is checked before the wait, so one pass can finish after death.
    /// </summary>
    IEnumerator StartMovment()
    {
        if (krakenHead.GetComponent<krakenHealth>().health > 0)
        {
            yield return new WaitForSeconds(changePositonDelay + Random.Range(0, 2));
            nextPosition = StartPoint + new Vector3(Random.Range(-movmentAmount, movmentAmount), 0, Random.Range(-movmentAmount, movmentAmount));

            if (surfacing == false)
            {
                // Values 0 to 3, so one pass in four raises the staber to 0 to 0.3; the rest sink
                // it to -80.
                UpChance = Random.Range(0, 4);
                if (UpChance == 1)
                {
                    tenticleY = Random.Range(0, 0.3f);

                }
                else
                {
                    tenticleY = -80;
                }

            }
            StartCoroutine(StartMovment());
        }
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            StartCoroutine(surfaceTenticle());

        }
    }
    IEnumerator surfaceTenticle()
    {
        if (krakenHead.GetComponent<krakenHealth>().health <= 0)
        {
           
        }
        else
        {
            // Blocks the wander reroll while it holds the staber target at 1 for 3 s; overlapping
            // triggers each run their own copy.
            surfacing = true;
            yield return new WaitForSeconds(Random.Range(0.1f, 1));
            tenticleY = 1;
            yield return new WaitForSeconds(3);
            tenticleY = -80;
            surfacing = false;
        }

    }
    // Update is called once per frame
    void Update()
    {
        // Read before this frame's claim, so a tentacle that takes the slot over from another starts
        // chasing the following frame.
        atackingTenticle = tentacleManager.GetComponent<tenticleManager>().atackingTenticle;
        if (krakenHead.GetComponent<krakenHealth>().health <= 0)
        {
           

        }
        else
        {
            if (Vector3.Distance(this.gameObject.transform.position, player.transform.position) < distanceToAtack)
            {
                // An empty slot is claimed and the local copy set too, so this tentacle chases in
                // the same frame.
                if (atackingTenticle == null)
                {
                    tentacleManager.GetComponent<tenticleManager>().atackingTenticle = this.gameObject;
                    atackingTenticle = this.gameObject;
                }
                if (Vector3.Distance(player.transform.position, atackingTenticle.transform.position) > Vector3.Distance(player.transform.position, this.gameObject.transform.position))
                {
                    tentacleManager.GetComponent<tenticleManager>().atackingTenticle = this.gameObject;

                }

                if (atackingTenticle == this.gameObject)
                {
                    nextPosition = new Vector3(player.transform.position.x, 0, player.transform.position.z);

                }
               
            }
            // Leash: with movmentAmount 3, a target 30 or more from StartPoint leaves the tentacle
            // standing until a nearer one is chosen.
            if (Vector3.Distance(StartPoint, nextPosition) < movmentAmount * 10)
            {

                transform.position = Vector3.MoveTowards(transform.position, nextPosition, movementSpeed);
            }

            // movementSpeed and surfaceSpeed are steps per frame, not scaled by Time.deltaTime.
            staber.transform.position = Vector3.MoveTowards(staber.transform.position, new Vector3(this.gameObject.transform.position.x, tenticleY, this.gameObject.transform.position.z), surfaceSpeed);
        }
    }
}
