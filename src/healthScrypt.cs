using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Health for the player and enemy ships: counts hits, restarts the scene when the player dies,
/// sinks and loots enemies.
/// </summary>
public class healthScrypt : MonoBehaviour
{
    public bool sinking;
    public GameObject moddle;
    public float sinkSpeed;
    public float sinkDistance;
    public float spreadLoot;
    public bool alreadySpawndeloot;
    public bool deathSequiance;
    public int LootSpawnCount;
    public List<GameObject> treasure;
    public int health;
    public int MaxHealth;

    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// Spawns every treasure prefab once around the wreck, spread ±spreadLoot on x and ±3 on z.
    /// </summary>
    private void spawnLoot()
    {
        if (!alreadySpawndeloot)
        {
            for (int i = 0; i < treasure.Count; i++)
            {
                GameObject newLoot = Instantiate(treasure[i]);
                newLoot.transform.position = gameObject.transform.position + new Vector3(UnityEngine.Random.Range(spreadLoot*-1, spreadLoot),UnityEngine.Random.Range(-.1f,.1f),UnityEngine.Random.Range(-3,3));
                newLoot.transform.rotation = Quaternion.Euler(UnityEngine.Random.Range(-90, 90), UnityEngine.Random.Range(-90, 90), UnityEngine.Random.Range(-90, 90));
            }
        
        }

        // Set outside the check so repeated death collisions never spawn loot again.
        alreadySpawndeloot = true;
    }

    private void OnCollisionEnter(Collision collision)
    {

        if (collision.transform.gameObject.tag == "cannonBall")
        {
            // A cannonball costs one point; krakenArm contacts below cost ten.
            health -= 1;


            // Disabled rather than destroyed so the pooled ball can be reused by the firing
            // script.
            collision.transform.gameObject.SetActive(false);
            if (gameObject.tag == "Player")
            {
                EZCameraShake.CameraShaker.Instance.ShakeOnce(6f, 5f, .1f, 1f);
            }

        }


        if (collision.transform.gameObject.tag == "krakenArm")
        {
            health -= 10;


            if (gameObject.tag == "Player")
            {
                EZCameraShake.CameraShaker.Instance.ShakeOnce(6f, 5f, .1f, 1f);
            }
        }


        //if you are destroyed it triggers this code
        if (health < 1)
        {
            //if this is the player respawn
            if(gameObject.tag == "Player")
            {
                // Player death reloads the first scene in the build list as the respawn.
                SceneManager.LoadScene(0);
            }

            //if this was an emeny object diasable the contolser and begin sinking the boat
            if (gameObject.tag == "enemy" && !sinking)
            {
                // Only the first fatal hit starts Sink; later collisions while sinking pass by.
                sinking = true;
                gameObject.GetComponent<Enemycontroler>().enabled = false;
                spawnLoot();
                StartCoroutine(Sink());
            }

        }
    }

    //slowly sinks the boat
    private IEnumerator Sink()
    {
        //move the sink object down a small amount then wait for the frame to refresh and run again
        for (float i = 0; i < sinkDistance; i += Mathf.Abs(sinkSpeed) * Time.deltaTime)
        {
            // The loop runs until the model has gone sinkDistance units at any frame rate;
            // sinkSpeed must be negative to go down.
            moddle.transform.position += new Vector3(0, sinkSpeed * Time.deltaTime, 0);
            yield return null;
        }
        //once done remove the entire boats object and all child objects from the game
        Destroy(this.gameObject);
    }
}
