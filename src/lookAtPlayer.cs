/*
 * Snaps this object to face the object tagged Player every frame, once that is found one frame
 * after start. Until then it does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lookAtPlayer : MonoBehaviour
{
    public GameObject player;
    
    private IEnumerator Start()
    {
        yield return null;
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void Update()
    {
        if (player == null)
        {
            return;
        }
        transform.LookAt(player.transform.position);
    }
}
