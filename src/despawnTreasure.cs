using UnityEngine;

public class despawnTreasure : MonoBehaviour
{
    public float lifeTime;
    public float lifeTimeLeft;
    public float lifeTimeVareation;
    // Start is called before the first frame update
    void Start(){
        lifeTimeLeft = lifeTime;
    }

    // Update is called once per frame
    void Update(){
        // Lifetime drains at a random rate between 0 and lifeTimeVareation each frame. A variation
        // of 0 means the treasure never despawns.
        lifeTimeLeft -= Random.Range(0,lifeTimeVareation) * Time.deltaTime;
        if(lifeTimeLeft <= 0) {
            Destroy(gameObject);
        }
    }
}
