/*
 * Steers the ship from mouse or touch input. The x position last seen in the bottom quarter of the
 * screen sets turn direction and rate, holding the button adds forward thrust, and two touches
 * push backward instead. A sail sound object lives from press to release.
 */
using UnityEngine;

public class movement1 : MonoBehaviour
{
    public GameObject sailSound;
    public GameObject sailSoundEffect;
    public float previousMouseX;
    public float thrust;
    public float rotSpeed = 10f;

    // Start is called before the first frame update
    void Start()
    {

    }

    void OnMouseDown()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.mousePosition.y < Screen.height / 4)
        {
            previousMouseX = Input.mousePosition.x;
        }

        if (Input.touchCount == 2)
        {
            gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * (thrust * -1));
        }
        else
        { 

            if (Input.GetMouseButtonDown(0)){
                Destroy(sailSound);
                sailSound = Instantiate(sailSoundEffect);
            }
            if (Input.GetMouseButtonUp(0))
            {
                Destroy(sailSound);
            }
        
            if (Input.GetMouseButton(0))
            {
                // Turn rate grows with distance from screen centre: width 1000, previousMouseX 700
                // and rotSpeed 10 give 10 × 200 = 2000 degrees per second, times deltaTime.
                // Exactly at the centre neither branch runs, so there is no thrust.
                if(previousMouseX > Screen.width / 2)
                {
                    gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * thrust);
                    transform.Rotate(Vector3.up, rotSpeed * (previousMouseX - Screen.width / 2) * Time.deltaTime);
                }
                if (previousMouseX < Screen.width / 2)
                {
                    gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * thrust);
                    transform.Rotate(Vector3.up, rotSpeed * (previousMouseX - Screen.width / 2) * Time.deltaTime);
                }
            }
        }
        
    }

}
