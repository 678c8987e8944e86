using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns the steering wheel at the ship's current turn rate while the mouse is held.
/// </summary>
public class rotateWheel : MonoBehaviour
{
    
    public GameObject player;
    // Start is called before the first frame update
    private IEnumerator Start()
    {
        yield return null;
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButton(0))
        {
            
        // Reads a value already scaled by deltaTime in FixedUpdate, so wheel speed tracks the
        // ship's turning.
        transform.Rotate((Vector3.back),player.GetComponent<movement>().curentRotationSpeed);
            
        }
    }
}
