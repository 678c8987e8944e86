/*
 * On Start, rolls once whether this object gets a chest and, if so, spawns it at height 15 near
 * this object as its child.
 */
using UnityEngine;

public class spawnChest : MonoBehaviour
{
    public GameObject chest;
    public int chestMaxDistance;
    public int randomChestSpawnNumber;
    public int randomChestPositionX;
    public int randomChestPositionZ;
    public int chestSpawnRarity;
    void Start()
    {
        
        // Integer Random.Range excludes the max, so offsets run from -chestMaxDistance to
        // chestMaxDistance - 1.
        randomChestPositionX = Random.Range(chestMaxDistance*-1, chestMaxDistance);
        randomChestPositionZ = Random.Range(chestMaxDistance * -1, chestMaxDistance);
        // Values run 1 to chestSpawnRarity - 1, so with 5 the roll of 1 comes up 1 time in 4.
        randomChestSpawnNumber = Random.Range(1, chestSpawnRarity);
        if(randomChestSpawnNumber==1)
        {
            var newBox = Instantiate(chest, new Vector3(this.gameObject.transform.position.x + randomChestPositionX, 15, this.gameObject.transform.position.z + randomChestPositionZ), Quaternion.identity);
            // Parenting makes the chest move with this object and be destroyed along with it.
            newBox.transform.parent = gameObject.transform;

        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
