/*
 * Requests 60 frames per second in Awake, before any Start runs.
 */
using UnityEngine;

public class setFrameRate : MonoBehaviour
{
    void Awake()
    {
        Application.targetFrameRate = 60;
    }

}
