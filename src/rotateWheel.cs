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

        // The player is found only after the first frame.
        if (Input.GetMouseButton(0) && player != null)
        {
            
        // The ship's turn per physics step, scaled to this frame, so wheel speed tracks the
        // ship's turning at any frame rate.
        transform.Rotate((Vector3.back),player.GetComponent<movement>().curentRotationSpeed / Time.fixedDeltaTime * Time.deltaTime);
            
        }
    }
}
