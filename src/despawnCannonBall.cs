/*
 * Deactivates a cannonball when it hits anything not tagged Player, or two seconds after it is
 * enabled; OnDisable sleeps its body and cancels the timer, so a reactivated ball starts a fresh
 * two seconds.
 */
using UnityEngine;

public class despawnCannonBall : MonoBehaviour
{
    public GameObject explotionPrefab;
    public float timer;
    public float time;
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {

        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        gameObject.transform.GetComponent<Rigidbody>().WakeUp();
        Invoke("hide", 2);
    }

    void hide()
    {
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        gameObject.transform.GetComponent<Rigidbody>().Sleep();
        CancelInvoke();
    }
}
