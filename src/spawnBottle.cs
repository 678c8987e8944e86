/*
 * Each time this component is enabled, reactivates the bottle if it is inactive.
 */
using UnityEngine;

public class spawnBottle : MonoBehaviour
{
    public GameObject bottle;
    private void OnEnable()
    {
        if(bottle.active ==false)
        {
                bottle.active = true;
        }
    }
}
