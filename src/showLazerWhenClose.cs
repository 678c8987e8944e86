using UnityEngine;

/// <summary>
/// Shows the aim gradient while an enemy is inside the trigger, then hides it after lazerlifeTime.
/// </summary>
public class showLazerWhenClose : MonoBehaviour
{
    public GameObject sightsGradiant;

    public float timeLeftShown;
    public float lazerlifeTime;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (timeLeftShown <= 0)
        {
            sightsGradiant.GetComponent<MeshRenderer>().enabled = false;
        }
        else
        {
            timeLeftShown -= 1 * Time.deltaTime;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "enemy")
        {
            sightsGradiant.GetComponent<MeshRenderer>().enabled = true;
            // Refreshes every physics step an enemy stays, so the mesh hides only after the enemy
            // leaves.
            timeLeftShown = lazerlifeTime;
        }
    }
}
