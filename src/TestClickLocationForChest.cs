/*
 * On each left-click, casts a ray from the camera through the cursor; if the first collider hit is
 * tagged Chest, it adds 100 to the treasureManagment total, spawns the collection sound object and
 * destroys the chest.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TestClickLocationForChest : MonoBehaviour
{
    public GameObject ColectionSound;
    public GameObject treasureManager;
    public Camera cam;
    /// <summary>
    /// Holds the result of the latest click only: true for a chest hit, false for any other hit or
    /// none, and unchanged between clicks.
    /// </summary>
    public bool hitChest;
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.left) * 1000, Color.red);
            if (Physics.Raycast(ray, out hit))
            {


                if (hit.transform.gameObject.tag == "Chest")
                {
                    hitChest = true;
                    treasureManager.GetComponent<treasureManagment>().treasure += 100;
                    Instantiate(ColectionSound);
                    Destroy(hit.transform.gameObject);
                    
                }
                else
                {
                    hitChest = false;
                }

            }
            else
            {
                hitChest = false;
            }
        }
    }
}
