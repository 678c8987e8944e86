/*
 * Keeps the main camera's PointCamAtTarget list in step with this trigger: objects tagged enemy or
 * Chest are added on entry and removed on exit, so the camera aims toward them while they are
 * inside.
 */
using System.Collections.Generic;
using UnityEngine;

public class getImportantObjectsNearby : MonoBehaviour
{
    public GameObject Cam;
    // Start is called before the first frame update
    void Start()
    {
        Cam = GameObject.FindGameObjectWithTag("MainCamera");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "enemy" || other.gameObject.tag == "Chest")
        {
            Cam.GetComponent<PointCamAtTarget>().vectors.Add(other.gameObject);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "enemy" || other.gameObject.tag == "Chest")
        {
            // List.Remove drops only the first matching entry.
            Cam.GetComponent<PointCamAtTarget>().vectors.Remove(other.gameObject);
        }
    }
}
