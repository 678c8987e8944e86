/*
 * Turns this object to face the object tagged Player, which it finds one frame after start. The
 * height difference is zeroed, so it only turns about the vertical axis. Each frame it slerps
 * Time.deltaTime × 2 of the way, so the turn eases off near the target bearing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KrakenlookAtPlayer : MonoBehaviour
{
    public Vector3 lookPos;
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
        lookPos = player.transform.position - transform.position;
        lookPos.y = 0;
        var rotation = Quaternion.LookRotation(lookPos)*Quaternion.Euler(0,0,0);
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);
    }
}
