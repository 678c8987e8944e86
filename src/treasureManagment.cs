/*
 * Shows treasure as loot: plus the total in a Text label, rewriting it whenever the text stops
 * matching.
 */
using UnityEngine;
using UnityEngine.UI;

public class treasureManagment : MonoBehaviour
{
    public Text monyDisplay;
    public int treasure;
    private void Update()
    {
        if (monyDisplay.text == "loot:" + treasure)
        {

        }
        else
        {


            // Each change queues a white, 5-larger flash at 0.01 s and a black, 5-smaller reset at
            // 0.1 s, so sizes cancel.
            Invoke("FountSizeBig", 0.01f);
            monyDisplay.text = "loot:" + treasure;
            Invoke("FountSizeSmall", 0.1f);
        }
    }
    void FountSizeBig()
    {
        monyDisplay.color = new Color(1, 1, 1);
        monyDisplay.fontSize += 5;
    }

    void FountSizeSmall()
    {
        monyDisplay.color = new Color(0, 0, 0);
        monyDisplay.fontSize -= 5;
    }
}
