/*
 * Keeps two fixed pools of AudioSource objects, one per clip, built once in Start; PlayTreasure
 * and PlayExplotion start the first idle source with a slightly randomized pitch and volume.
 */
using System.Collections.Generic;
using UnityEngine;

public class audioManager : MonoBehaviour
{
    /// <summary>
    /// Half-widths of the random spread around pitch and volume; pitch 1 with pitchVareation 0.2
    /// gives a pitch between 0.8 and 1.2.
    /// </summary>
    public float pitchVareation;
    public float volumeVareation;
    public float pitch;
    public float volume;


    public AudioClip soundExplotion;
    public List<GameObject> soundsExplotion;


    public AudioClip soundTreasure;
    public List<GameObject> soundsTreasure;

    // Start is called before the first frame update

    public int audioClipClones = 10;
    void Start()
    {
        // Each pool gets audioClipClones sources, so at most that many copies of one clip can
        // sound at once.
        for (int i = 0; i < audioClipClones; i++)
        {
            GameObject newSound = new GameObject("sounds" + i);
            newSound.AddComponent<AudioSource>().clip = soundTreasure;
            newSound.transform.parent = gameObject.transform;
            soundsTreasure.Add(newSound);
        }

        for (int i = 0; i < audioClipClones; i++)
        {
            GameObject newSound = new GameObject("sounds" + i);
            newSound.AddComponent<AudioSource>().clip = soundExplotion;
            newSound.transform.parent = gameObject.transform;
            soundsExplotion.Add(newSound);
        }

    }
    public void PlayExplotion()
    {
        // Scans in order and plays only the first source not already playing; when every source is
        // busy, the call does nothing.
        for (int i = 0; i < soundsExplotion.Count; i++)
        {
            if (!soundsExplotion[i].GetComponent<AudioSource>().isPlaying)
            {
                soundsExplotion[i].GetComponent<AudioSource>().pitch = pitch + Random.Range(pitchVareation * -1, pitchVareation);
                soundsExplotion[i].GetComponent<AudioSource>().volume = volume + Random.Range(volumeVareation * -1, volumeVareation);
                soundsExplotion[i].GetComponent<AudioSource>().Play();
                break;
            }
        }
    }
    /// <summary>
    /// Works like PlayExplotion on the treasure pool, with fresh random pitch and volume on every
    /// play.
    /// </summary>
    public void PlayTreasure()
    {
        for (int i = 0; i < soundsTreasure.Count; i++)
        {
            if (!soundsTreasure[i].GetComponent<AudioSource>().isPlaying)
            {
                soundsTreasure[i].GetComponent<AudioSource>().pitch = pitch + Random.Range(pitchVareation * -1, pitchVareation);
                soundsTreasure[i].GetComponent<AudioSource>().volume = volume + Random.Range(volumeVareation * -1, volumeVareation);
                soundsTreasure[i].GetComponent<AudioSource>().Play();
                break;
            }
        }
    }
}
