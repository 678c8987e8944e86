using UnityEngine;

/// <summary>
/// Quest giver: touching it as the player starts a new quest and then hides this pickup until its
/// piece is reused.
/// </summary>
public class giveQuest : MonoBehaviour
{
    public GameObject newQuestSound;
    public GameObject quesMaker;
    public GameObject mapGen;
    // Start is called before the first frame update
    void Start()
    {
        quesMaker = GameObject.Find("questManager");
        mapGen = GameObject.Find("map-canvas");
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // MakeQuest reads the player reference, so the quest manager must have finished its
            // own delayed Start first.
            quesMaker.GetComponent<Quests>().MakeQuest();
            Instantiate(newQuestSound);
            mapGen.GetComponent<Canvas>().enabled = true;
            // Hidden after the player's touch, so a second quest can't be started from here until
            // spawnBottle shows it again on the piece's next use.
            gameObject.SetActive(false);
        }
    }
}
