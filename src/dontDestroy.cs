/*
 * Keeps this object across scene loads, but destroys it in Awake when more than one object both
 * tagged and named backgroundSoundHandeler is found.
 */
using UnityEngine;

public class dontDestroy : MonoBehaviour
{
    public int counter;
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        foreach (var obj in GameObject.FindGameObjectsWithTag("backgroundSoundHandeler"))
        {
            if (obj.name == "backgroundSoundHandeler")
            {
                counter += 1;
            }
        }

        if (counter > 1)
        {
            Destroy(gameObject);
        }
        counter = 0;
    }
}
