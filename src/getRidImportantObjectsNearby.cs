/*
 * Removes objects tagged enemy or Chest from the main camera's PointCamAtTarget list when they
 * leave this trigger, without adding any on entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class getRidImportantObjectsNearby : MonoBehaviour
{
    public GameObject Cam;

    // Start is called before the first frame update
    void Start()
    {
        Cam = GameObject.FindGameObjectWithTag("MainCamera");
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "enemy" || other.gameObject.tag == "Chest")
        {
            Cam.GetComponent<PointCamAtTarget>().vectors.Remove(other.gameObject);
        }
    }
}
