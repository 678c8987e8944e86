/*
 * Fills a 40-by-40 grid of Tile objects on wake, offset by the chunk's world position truncated to
 * whole units.
 */
using UnityEngine;
using UnityEngine.UI;

public class Chunk : MonoBehaviour {
    public static int size = 40;
    public Tile[,] tiles;

    void Awake() {
        tiles = new Tile[size, size];
        for(int x =0; x < size; x++) {
            for (int z = 0; z < size; z++) {
                // The world z value goes into the tile's y parameter, and the tile's z is always
                // 0.
                tiles[x, z] = new Tile(x + (int)transform.position.x, z + (int)transform.position.z, 0);
            }
        }
    }
}
