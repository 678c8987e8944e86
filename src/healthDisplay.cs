/*
 * Mirrors the player's health in this object's Slider. One second after start it finds the player
 * and takes that moment's health as the maximum. From then on, any change in health sets the bar
 * and flashes its fill white for 0.2 seconds before it turns green.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Slider = UnityEngine.UI.Slider;

public class healthDisplay : MonoBehaviour
{
    public GameObject fill;
    public GameObject player;

    // Start is called before the first frame update
    
    private IEnumerator Start()
    {
        Invoke("setPlayerRefrance", 1);
        yield return null;
    }
    

    // Update is called once per frame
    void Update()
    {
        if (player != null)
        {
            // Comparing first means the flash fires only on a change. Each change schedules its
            // own recetColor call.
            if (gameObject.GetComponent<Slider>().value != player.GetComponent<healthScrypt>().health)
            {   
                gameObject.GetComponent<Slider>().value = player.GetComponent<healthScrypt>().health;
                fill.GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1);
                Invoke("recetColor",0.2f);
            }
        }
    }

    private void setPlayerRefrance()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        gameObject.GetComponent<Slider>().maxValue = player.GetComponent<healthScrypt>().health;
        
    }

    private void recetColor()
    {
        fill.GetComponent<UnityEngine.UI.Image>().color = new Color(0,1,0);
    }

}
