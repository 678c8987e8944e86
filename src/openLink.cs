/*
 * Passes the given URL to Application.OpenURL; the object stays.
 */
using UnityEngine;

public class openLink : MonoBehaviour
{
    public void OpenLink(string linkName)
    {
        Application.OpenURL(linkName);
    }
}
