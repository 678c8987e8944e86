using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cameraMovmentFeedback : MonoBehaviour
{
    public int cameraShakeAmount;
    public int cameraTiltAmount;
    public GameObject player;

    // Start is called before the first frame update
    IEnumerator Start()
    {
        // The player is looked up a tenth of a second after start, so objects created in the first
        // frames can be found. If nothing carries the tag, it stays null.
        yield return new WaitForSeconds(0.1f);
        player = GameObject.FindGameObjectWithTag("Player");

    
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public IEnumerator Shake(float duration, float ammount)
    {
        Vector3 originalPos = transform.localPosition;

        float elapsed = 0.0f;

        while (elapsed < duration)
        {
            float x = Random.RandomRange(-1f, 1f) * ammount;
            float y = Random.RandomRange(-1f, 1f) * ammount;
            float z = Random.RandomRange(-1f, 1f) * ammount;

            // Offsets are placed around originalPos, within ±ammount on each axis. The start
            // position is restored after the duration.
            transform.localPosition = originalPos + new Vector3(x, y, z);

            elapsed += Time.deltaTime;

            yield return null;
        }

        transform.localPosition = originalPos;
    }
}
