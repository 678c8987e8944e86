/*
 * Crossfades two music sources every frame by active scene: build index 0 raises the menu source
 * and lowers the in-game one, index 1 does the reverse, and other scenes leave both unchanged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class controllBackgroundSound : MonoBehaviour
{
    public AudioSource mainMenue;
    public AudioSource InGame;
    public float maxVolume;
    public float minVolume;

    public int seen;
    void Update()
    {
        seen = SceneManager.GetActiveScene().buildIndex;
        if (seen == 0)
        {
            // Steps are 0.01 per frame, so the fade speed follows the frame rate; because the
            // check comes before the add, volume can end one step past maxVolume.
            if (mainMenue.volume <= maxVolume)
            {
                mainMenue.volume += 0.01f;
            }
            if (InGame.volume >= minVolume)
            {
                InGame.volume -= 0.01f;
            }
            
        }
        if (seen == 1)
        {
            if (InGame.volume <= maxVolume)
            {
                InGame.volume += 0.01f;
            }
            if (mainMenue.volume >= minVolume)
            {
                mainMenue.volume -= 0.01f;
            }
        }
    }
}
