/*
 * Streams a grid of 40-unit map cells around a tracked object by reusing pooled prefab instances.
 * Start builds the pools and finds that object; each frame Update first deactivates cells that are
 * too far away, then requests every cell in a window around the object. MakeChunkAt picks a cell
 * type from the chunks name list, at random or forced for the quest destination and the origin,
 * and activates the first inactive instance of the matching pool there. chunkMap1 and chunkMap3
 * are parallel lists, a cell corner and its instance at the same index, so both must change
 * together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class World : MonoBehaviour
{
    /// <summary>
    /// Random picks start at this index, so list entries before it appear only through the forced
    /// quest, boss and origin choices.
    /// </summary>
    public int IgnoreChunksInList;
    public GameObject QuestManager;

    public GameObject KrakinnBoss;
    public List<GameObject> KrakinnBossList;

    public GameObject Quest;
    public List<GameObject> questList;

    public GameObject Water;
    public List<GameObject> waterList;

    public GameObject WaterBlockisland001;
    public List<GameObject> waterBlockisland001List;

    public GameObject WaterBlockisland0011;
    public List<GameObject> waterBlockisland0011List;



    public GameObject WaterBlockisland002;
    public List<GameObject> waterBlockisland002List;

    public GameObject WaterBlockisland0021;
    public List<GameObject> waterBlockisland0021List;


    public GameObject WaterBlockisland003;
    public List<GameObject> waterBlockisland003List;

    public GameObject WaterBlockisland0031;
    public List<GameObject> waterBlockisland0031List;

    /// <summary>
    /// Last recorded position of the tracked object; Update moves it only after the object has
    /// travelled more than one chunk width away from it.
    /// </summary>
    Vector3 lastWorldCenter = new Vector3(0, 100, -100);
    public float DistLastWorldCent;
    public float renderDistance;
    public GameObject center;
    public string centername;
    /// <summary>
    /// Corners of loaded cells, each listed at most once; entry i belongs to the instance at index
    /// i of chunkMap3.
    /// </summary>
    public List<Vector3> chunkMap1;
    public List<GameObject> chunkMap3;

    /// <summary>
    /// Cell type names; the names compared in MakeChunkAt select a pool, and an entry that matches
    /// none of them places nothing.
    /// </summary>
    public List<string> chunks;

    public void Start()
    {
        // Start adds a single instance to the boss pool, so once it is active, further boss cells
        // find no free instance and stay unloaded.
        GameObject krakinnBoss = Instantiate(KrakinnBoss);
        krakinnBoss.SetActive(false);
        KrakinnBossList.Add(krakinnBoss);
        krakinnBoss.transform.SetParent(gameObject.transform);

        // Each of the eight other pools gets 2 × (renderDistance + 7)² more instances; with
        // renderDistance 3 that is 200 each, 1600 objects in all, all inactive and parented under
        // this object.
        for (int i = 0; i < ((renderDistance + 7) * (renderDistance + 7)) * 2; i++)
        {
            GameObject quest = Instantiate(Quest);
            quest.SetActive(false);
            questList.Add(quest);
            quest.transform.SetParent(gameObject.transform);

            GameObject water = Instantiate(Water);
            water.SetActive(false);
            waterList.Add(water);
            water.transform.SetParent(gameObject.transform);

            GameObject waterBlockisland001 = Instantiate(WaterBlockisland001);
            waterBlockisland001.SetActive(false);
            waterBlockisland001List.Add(waterBlockisland001);
            waterBlockisland001.transform.SetParent(gameObject.transform);

            GameObject waterBlockisland0011 = Instantiate(WaterBlockisland0011);
            waterBlockisland0011.SetActive(false);
            waterBlockisland0011List.Add(waterBlockisland0011);
            waterBlockisland0011.transform.SetParent(gameObject.transform);

            GameObject waterBlockisland002 = Instantiate(WaterBlockisland002);
            waterBlockisland002.SetActive(false);
            waterBlockisland002List.Add(waterBlockisland002);
            waterBlockisland002.transform.SetParent(gameObject.transform);

            GameObject waterBlockisland0021 = Instantiate(WaterBlockisland0021);
            waterBlockisland0021.SetActive(false);
            waterBlockisland0021List.Add(waterBlockisland0021);
            waterBlockisland0021.transform.SetParent(gameObject.transform);

            GameObject waterBlockisland0031 = Instantiate(WaterBlockisland0031);
            waterBlockisland0031.SetActive(false);
            waterBlockisland0031List.Add(waterBlockisland0031);
            waterBlockisland0031.transform.SetParent(gameObject.transform);

            GameObject waterBlockisland003 = Instantiate(WaterBlockisland003);
            waterBlockisland003.SetActive(false);
            waterBlockisland003List.Add(waterBlockisland003);
            waterBlockisland003.transform.SetParent(gameObject.transform);
        }
        // The tracked object is looked up once, by the tag held in centername; Update reads its
        // position every frame.
        center = GameObject.FindGameObjectWithTag(centername);
    }

    void Update()
    {
        // Unloading runs first, so instances it returns to their pools can be reused by the
        // loading pass in the same frame.
        DeleteChunk();
        findChunksToLoad();
        DistLastWorldCent = Vector3.Distance(lastWorldCenter, center.transform.position);
        if(DistLastWorldCent > Chunk.size)
        {
            lastWorldCenter = center.transform.position;
        }
    }

    void findChunksToLoad()
    {
        // The window starts a quarter of the render span behind the object: with renderDistance 3
        // and the object at x 100, xStart is 100 - 30 = 70.
        int xStart = (int)(center.transform.position.x - renderDistance * Chunk.size / 4);
        int zStart = (int)(center.transform.position.z - renderDistance * Chunk.size / 4);

        // Starting one chunk earlier and stepping by 40, the example gives xx = 30, 70, 110, 150;
        // MakeChunkAt snaps these to 0, 40, 80, 120, so a 4-by-4 block of cells is requested every
        // frame.
        for (int xx = xStart - Chunk.size; xx < xStart + (renderDistance * Chunk.size); xx = xx + Chunk.size)
        {
            for (int zz = zStart - Chunk.size; zz < zStart + (renderDistance * Chunk.size); zz = zz + Chunk.size)
            {
                MakeChunkAt(xx, 0, zz);
            }
        }
    }

    void MakeChunkAt(int x, int y, int z)
    {

        // Drawn before the snap and the loaded check, so a roll is made even for cells that
        // already exist; the upper bound is exclusive, so any entry from IgnoreChunksInList to the
        // last can be picked.
        int chunkIndex = Random.Range(IgnoreChunksInList, chunks.Count);

        // Snaps down to the cell's corner. So 95 snaps to 80, and -50 snaps to -80.
        x = Mathf.FloorToInt(x / (float)Chunk.size) * Chunk.size;
        // The only caller passes y 0, so every cell corner has y 0.
        y = Mathf.FloorToInt(y / (float)Chunk.size) * Chunk.size;
        z = Mathf.FloorToInt(z / (float)Chunk.size) * Chunk.size;

        // Loaded cells are skipped entirely, so a cell keeps its type until it is unloaded.
        if (!chunkMap1.Contains(new Vector3(x, y, z)))
        {

            // The quest destination is compared with the snapped corner, so it only takes effect
            // when it lies on a cell corner with y 0.
            if (new Vector3(x, y, z) == QuestManager.GetComponent<Quests>().destenation)
            {
                chunkIndex = 1;
                if (QuestManager.GetComponent<Quests>().IsBoss)
                {
                    chunkIndex = 0;
                }
            }
            // Checked after the quest test, so the origin cell always uses entry 5, even if it is
            // also the quest destination.
            if (new Vector3(x, y, z) == new Vector3(0, 0, 0))
            {
                chunkIndex = 5;
            }

            // Each branch takes the first inactive instance of its pool; if all are active,
            // nothing is added and the count check below leaves the cell unrecorded.
            if (chunks[chunkIndex] == "krackenBoss")
            {
                for (int i = 0; i < KrakinnBossList.Count; i++)
                {
                    if (KrakinnBossList[i].activeInHierarchy == false)
                    {
                        KrakinnBossList[i].transform.position = new Vector3(x, y, z);
                        KrakinnBossList[i].SetActive(true);
                        chunkMap3.Add(KrakinnBossList[i]);
                        break;
                    }
                }
            }

            if (chunks[chunkIndex] == "Quest")
            {
                for (int i = 0; i < questList.Count; i++)
                {
                    if (questList[i].activeInHierarchy == false)
                    {
                        questList[i].transform.position = new Vector3(x, y, z);
                        questList[i].SetActive(true);
                        chunkMap3.Add(questList[i]);
                        break;
                    }
                }
            }

            if (chunks[chunkIndex] == "Water")
            {
                for (int i = 0; i < waterList.Count; i++)
                {
                    if (waterList[i].activeInHierarchy == false)
                    {
                        waterList[i].transform.position = new Vector3(x, y, z);
                        waterList[i].SetActive(true);
                        chunkMap3.Add(waterList[i]);
                        break;
                    }
                }
            }


                if (chunks[chunkIndex] == "WaterBlockisland001")
                {
                    for (int i = 0; i < waterBlockisland001List.Count; i++)
                    {
                        if (waterBlockisland001List[i].activeInHierarchy == false)
                        {
                            waterBlockisland001List[i].transform.position = new Vector3(x, y, z);
                            waterBlockisland001List[i].SetActive(true);
                            chunkMap3.Add(waterBlockisland001List[i]);
                            break;
                        }
                    }
                }

                if (chunks[chunkIndex] == "WaterBlockisland0011")
                {
                    for (int i = 0; i < waterBlockisland0011List.Count; i++)
                    {
                        if (waterBlockisland0011List[i].activeInHierarchy == false)
                        {
                            waterBlockisland0011List[i].transform.position = new Vector3(x, y, z);
                            waterBlockisland0011List[i].SetActive(true);
                            chunkMap3.Add(waterBlockisland0011List[i]);
                            break;
                        }
                    }
                }


                if (chunks[chunkIndex] == "WaterBlockisland002")
                {
                    for (int i = 0; i < waterBlockisland002List.Count; i++)
                    {
                        if (waterBlockisland002List[i].activeInHierarchy == false)
                        {
                            waterBlockisland002List[i].transform.position = new Vector3(x, y, z);
                            waterBlockisland002List[i].SetActive(true);
                            chunkMap3.Add(waterBlockisland002List[i]);
                            break;
                        }
                    }
                }

                if (chunks[chunkIndex] == "WaterBlockisland0021")
                {
                    for (int i = 0; i < waterBlockisland0021List.Count; i++)
                    {
                        if (waterBlockisland0021List[i].activeInHierarchy == false)
                        {
                            waterBlockisland0021List[i].transform.position = new Vector3(x, y, z);
                            waterBlockisland0021List[i].SetActive(true);
                            chunkMap3.Add(waterBlockisland0021List[i]);
                            break;
                        }
                    }
                }


                if (chunks[chunkIndex] == "WaterBlockisland003")
                {
                    for (int i = 0; i < waterBlockisland003List.Count; i++)
                    {
                        if (waterBlockisland003List[i].activeInHierarchy == false)
                        {
                            waterBlockisland003List[i].transform.position = new Vector3(x, y, z);
                            waterBlockisland003List[i].SetActive(true);
                            chunkMap3.Add(waterBlockisland003List[i]);
                            break;
                        }
                    }
                }

                if (chunks[chunkIndex] == "WaterBlockisland0031")
                {
                    for (int i = 0; i < waterBlockisland0031List.Count; i++)
                    {
                        if (waterBlockisland0031List[i].activeInHierarchy == false)
                        {
                            waterBlockisland0031List[i].transform.position = new Vector3(x, y, z);
                            waterBlockisland0031List[i].SetActive(true);
                            chunkMap3.Add(waterBlockisland0031List[i]);
                            break;
                        }
                    }
                }

                // The cell is recorded only when a piece was placed, so it stays paired with its
                // piece in chunkMap3; an empty cell is tried again the next frame.
                if (chunkMap3.Count > chunkMap1.Count)
                    chunkMap1.Add(new Vector3(x, y, z));
        }
    }

    void DeleteChunk()
    {
        // Bounds are checked per axis, a square rather than a circle. With renderDistance 3 the
        // limit is 120, so the cell at corner x 0 is dropped once the object's x passes 120.
        for (int i = 0; i < chunkMap1.Count; i++)
        {
            float distX = Mathf.Abs(center.transform.position.x - chunkMap1[i].x);
            float distZ = Mathf.Abs(center.transform.position.z - chunkMap1[i].z);
            if (distX > renderDistance * Chunk.size || distZ > renderDistance * Chunk.size)
            {
                // Deactivating hands the instance back to its pool, since MakeChunkAt only takes
                // inactive ones.
                chunkMap3[i].SetActive(false);
                chunkMap3.Remove(chunkMap3[i]);
                // Remove by value drops the entry at i as long as each corner and instance appears
                // once, which the loaded and inactive checks in MakeChunkAt keep; i-- then
                // revisits the entry that shifted into slot i.
                chunkMap1.Remove(chunkMap1[i]);
                i--;
            }
        }
    }
}
