using System.Collections.Generic;
using UnityEngine;

public class spawnPlayer : MonoBehaviour
{
    public int shipStartY;
    public List<GameObject> ships;
    public int chosenShip;
    // Start is called before the first frame update
    void Start()
    {
        // Uses the same key that showShip writes, so ships must be listed in the same order.
        chosenShip = PlayerPrefs.GetInt("shipNumber");
        Instantiate(ships[chosenShip], new Vector3(0,shipStartY,0),Quaternion.identity);
    }

}
