/*
 * When enabled, finds the scene object named enemyHolder, rolls whether this spot has enemies, and
 * if so spawns NumberOfShipsToSpawn enemy prefabs scattered around this object, parented under
 * enemyHolder.
 */
using System.Collections.Generic;
using UnityEngine;

public class spawnEnemies : MonoBehaviour
{
    public GameObject enemyHolder;
    public int emptyNumber;
    public int chanceToHaveEnemie;
    public bool isEmpty;
    public int NumberOfShipsToSpawn;
    public List<GameObject> enemies;
    public int ShipMaxDistance;
    public int randomShipSpawnNumber;
    public int chestSpawnRarity;
    void OnEnable()
    {
        enemyHolder = GameObject.Find("enemyHolder");
        // Integer range excludes chanceToHaveEnemie; with 4 the values are 0 to 3, so enemies
        // appear one time in four.
        emptyNumber = Random.Range(0, chanceToHaveEnemie);
        if (emptyNumber==1)
        {
            isEmpty = false;
            spawn();
        }
        else
        {
            isEmpty = true;
        }
    }
    void spawn()
    {
        // isEmpty is set to false just before the only call, so this guard passes when reached
        // from OnEnable.
        if(isEmpty==false)
        {
            for (int i = 0; i < NumberOfShipsToSpawn; i++)
            {
                // Each ship picks its prefab on its own, so the same prefab can repeat.
                int randomCharacter = Random.Range(0, enemies.Count);
            int randomShipPositionX = Random.Range(ShipMaxDistance * -1, ShipMaxDistance);
            int randomShipPositionZ = Random.Range(ShipMaxDistance * -1, ShipMaxDistance);
                    // Keeps the prefab's own y and offsets x and z from this object by
                    // -ShipMaxDistance to ShipMaxDistance - 1.
                    var newShip = Instantiate(enemies[randomCharacter], new Vector3(this.gameObject.transform.position.x + randomShipPositionX, enemies[randomCharacter].transform.position.y, this.gameObject.transform.position.z + randomShipPositionZ), Quaternion.identity);
                    newShip.transform.SetParent(enemyHolder.transform);
            }
            
          

        }
    }
}
