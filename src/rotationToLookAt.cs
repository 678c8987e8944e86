using UnityEngine;

/// <summary>
/// Turns toward the target on the horizontal plane with damping.
/// </summary>
public class rotationToLookAt : MonoBehaviour
{
    public GameObject target;

    public float rotationDamponing;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        var relativePos = target.transform.position - transform.position;
        // Removes height so only yaw changes.
        relativePos.y = 0;
        var rotatton = Quaternion.LookRotation(relativePos);
        // Larger rotationDamponing gives a faster turn.
        transform.rotation = Quaternion.Slerp(transform.rotation,rotatton, Time.deltaTime * rotationDamponing);
        
    }
}
