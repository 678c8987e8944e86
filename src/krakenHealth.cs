/*
 * Each trigger entry tagged cannonBall takes one point of health, and the Animator's isDead flag
 * is set once health reaches 0. Health is written to the bossHealth slider on every trigger entry,
 * whatever its tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class krakenHealth : MonoBehaviour
{
    public Animator anim;
    public float health;
    public GameObject bossBar;

    // Start is called before the first frame update
    void Start()
    {
        bossBar = GameObject.Find("bossHealth");
        
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "cannonBall")
        {
            health -= 1;

            if (health <= 0)
            {
                anim.SetBool("isDead", true);
                
            }
        }
        bossBar.GetComponent<Slider>().value = health;
    }

}
