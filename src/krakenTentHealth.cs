using UnityEngine;

/// <summary>
/// Trigger hook for cannonball hits on a tentacle; no effect is applied yet.
/// </summary>
public class krakenTentHealth : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "cannonBall")
        {
            
        }
    }
}
