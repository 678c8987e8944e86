using UnityEngine;

public class stearingIndecator : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Only the bottom quarter of the screen steers. The x value is in screen pixels.
        if(Input.mousePosition.y < Screen.height/4)
        {
            this.gameObject.transform.position = new Vector3(Input.mousePosition.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
        }
    }
}
