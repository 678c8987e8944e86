using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the tentacle objects; it has no behaviour of its own.
/// </summary>
public class krakenControler : MonoBehaviour
{
    public List<GameObject> tenticle;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
