using UnityEngine;

/// <summary>
/// Holds a player reference with no behaviour yet.
/// </summary>
public class PointToMovmentTarget : MonoBehaviour
{
    public GameObject player;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
