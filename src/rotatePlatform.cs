using UnityEngine;

/// <summary>
/// Spins this object slowly, 10 degrees per second around up.
/// </summary>
public class rotatePlatform : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.up,10*Time.deltaTime);
    }
}
