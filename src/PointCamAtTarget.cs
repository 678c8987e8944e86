/*
 * Turns this object toward the mean of points placed fowardOfset units ahead of each object in
 * vectors, easing at rotationDamponing per second. Start adds the Player three times, so the
 * player weighs three times as much as any single other entry. Entries destroyed since the last
 * frame are pruned before averaging.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PointCamAtTarget : MonoBehaviour
{

    public int fowardOfset;
    
    public int maxFocouslistSize;

    public float rotationDamponing;

    public List<GameObject> vectors;

    public Vector3 average;

    public Vector3 target;

    public GameObject player;

    public GameObject mostImportant;

    // Start is called before the first frame update
    private IEnumerator Start()
    {
        yield return null;
        player = GameObject.FindGameObjectWithTag("Player");
        mostImportant = GameObject.FindGameObjectWithTag("Player");
        vectors.Add(player);
        
        vectors.Add(player);
        vectors.Add(player);
    }

    // Update is called once per frame
    void Update()
    {
        // The loop walks backward so RemoveAt doesn't shift entries not yet checked. Destroyed
        // Unity objects compare equal to null.
        for (int i = vectors.Count-1; i > -1; i--)
        {
            if (vectors[i] == null)
            {
                vectors.RemoveAt(i);
            }
        }
        // Nothing to aim at until Start adds the player, or once all are gone.
        if (vectors.Count == 0) return;
    
        for (int i = 0; i < vectors.Count; i++)
        {
            average = average + (vectors[i].transform.position + (fowardOfset*vectors[i].transform.forward));



            
        }
        
        target = average / vectors.Count;

        // average is a running sum, so it is cleared here for the next frame to start from zero.
        average = new Vector3(0,0,0);

        var relativePos = target - transform.position;
        var rotation = Quaternion.LookRotation(relativePos)*Quaternion.Euler(.1f,.1f,.1f);
        transform.rotation = Quaternion.Slerp(transform.rotation,rotation, Time.deltaTime * rotationDamponing);

    }
}
