using UnityEngine;

/// <summary>
/// Mouse steering: the mouse x offset from screen centre sets turn rate, and holding the left
/// button drives the ship forward.
/// </summary>
public class movement : MonoBehaviour
{
    public float rotSpeed = 10.0f;
    public GameObject shipModdle;
    public float threshold;
    Animator animator;
    public GameObject sailSound;
    public float previousMouseX;
    public float curentRotationSpeed;
    public float thrust;

    // Start is called before the first frame update
    void Start()
    {
        
        animator = GetComponent<Animator>();
    }

    void FixedUpdate()
    {

        previousMouseX = Input.mousePosition.x;

        // Maps x to -50..50 percent of width; e.g. width 1000, x 750 gives 25 * rotSpeed *
        // deltaTime, turning right.
        curentRotationSpeed = rotSpeed*(((previousMouseX / Screen.width * 100f) - 50))*Time.deltaTime;

        
        if (Input.GetMouseButton(0))
        {
            // Sail sound plays only while the button is held; the held state is read, as a press
            // or release can fall in a frame with no physics step.
            gameObject.GetComponent<AudioSource>().enabled = true;
        }
        if (!Input.GetMouseButton(0))
        {
            gameObject.GetComponent<AudioSource>().enabled = false;

        }


        if (Input.GetMouseButton(0))
        {  
            // Both branches apply the same thrust and turn; exact centre x gets neither.
            if (previousMouseX > (Screen.width / 2))
            {
                gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * thrust, ForceMode.Force);

                transform.Rotate(Vector3.up, curentRotationSpeed);
            }
            if (previousMouseX < (Screen.width / 2))
            {

                gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * thrust, ForceMode.Force);

                transform.Rotate(Vector3.up, curentRotationSpeed);
            }
        }
        // Heels the model up to ±10 degrees, leaning opposite to the turn side; 90 on y aligns the
        // model with the hull.
        shipModdle.transform.localRotation = Quaternion.Euler((previousMouseX-(Screen.width/2))/Screen.width * -20.0f, 90, 0);
    }
}
