/*
 * Each physics step, moves this object toward a point offset from the object tagged Player, which
 * it finds one frame after starting. The offset turns with the target: cameraOfsetZ along its
 * forward, cameraOfsetX along its right, and cameraOfsetY straight up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraFolowPlayer : MonoBehaviour
{
    public AnimationCurve distanceToSpeed;
    public float devisorForExpanentialSpeed;
    
    private Vector3 cameraOfset;
    public int cameraOfsetX;
    public int cameraOfsetY;
    public int cameraOfsetZ;
    
    public float baseHight;
    public float HightDevidor;

    private float Distance;

    public GameObject target;

    // Start is called before the first frame update
    private IEnumerator Start()
    {
        yield return null;
        target = GameObject.FindGameObjectWithTag("Player");
    }

    void FixedUpdate()
    {
        if (target == null)
        {
            Debug.Log("no camera target set");
        }
        else
        {
            cameraOfset = (target.transform.forward*cameraOfsetZ)+(new Vector3(0,cameraOfsetY,0) + target.transform.right*cameraOfsetX);
            Distance = Vector3.Distance(transform.position, target.transform.position+cameraOfset);
            // The step is distanceToSpeed at the current gap times the frame time, so the curve
            // gives speed per second. MoveTowards never overshoots the offset point.
            transform.position = Vector3.MoveTowards(transform.position,new Vector3(target.transform.position.x,target.transform.position.y,target.transform.position.z)+cameraOfset,(distanceToSpeed.Evaluate(Distance)*Time.deltaTime));
        }
        
    }
}
