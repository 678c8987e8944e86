using UnityEngine;

public class destroySoundOnEnd : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Removes the object once its AudioSource is not playing. That includes a source that
        // never started.
        if (!gameObject.GetComponent<AudioSource>().isPlaying)
        {
            Destroy(gameObject);
        }
    }
}
