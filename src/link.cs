/*
 * Opens the given URL and then destroys this object, so it works once.
 */
using UnityEngine;

public class link : MonoBehaviour
{
    public void openLink(string link)
    {
        Application.OpenURL(link);
        Destroy(gameObject);
    }
}
