/*
 * While the pointer is in the bottom quarter of the screen, hides both buttons and slides this
 * object toward the pointer's x on the quarter-height line; elsewhere the buttons show again.
 */
using UnityEngine;

public class trackFinget : MonoBehaviour
{
    public float trackingSpeed;
    public GameObject leftButton;
    public GameObject rightButton;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.mousePosition.y < Screen.height/4)
        {
            rightButton.SetActive(false);
            leftButton.SetActive(false);
            // Steps trackingSpeed per second via Time.deltaTime; assigning a Vector2 sets z to 0.
            this.transform.position = Vector2.MoveTowards(new Vector2(transform.position.x,transform.position.y), new Vector2(Input.mousePosition.x, Screen.height/4), trackingSpeed*Time.deltaTime);
        }
        else
        {
            rightButton.SetActive(true);
            leftButton.SetActive(true);
        }
    }
}
