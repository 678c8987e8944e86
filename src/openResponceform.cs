/*
 * On quit, opens link at most once per PlayerPrefs store. The opendResponceForm key goes from 0 to
 * 1 when the link opens, so later quits see 1 and skip. requestreset clears the key first, so each
 * such quit opens it again. Nothing happens unless active is set.
 */
using UnityEngine;

public class openResponceform : MonoBehaviour
{
    public int ignoreFirsrt = 0;

    public bool requestreset = false;
    public bool active;
    public string link;
    public bool finished = false;


    void Start()
    {
        Application.runInBackground = true;
    }

    void OnApplicationQuit()
    {
        if (!finished)
        {
            print("stoped");
            if (active)
            {
                if (requestreset)
                {
                    PlayerPrefs.SetInt("opendResponceForm", 0);
                }
                if (PlayerPrefs.GetInt("opendResponceForm") == 0)
                {
                    PlayerPrefs.SetInt("opendResponceForm", 1);
                    Application.OpenURL(link);
                    finished = true;
                }
            }
        }
    }
    
    
}
