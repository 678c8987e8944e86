using UnityEngine;

public class tenticleManager : MonoBehaviour
{
    /// <summary>
    /// Shared slot naming the one tentacle that currently chases the player; tentacleControler
    /// instances write it.
    /// </summary>
    public GameObject atackingTenticle;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
