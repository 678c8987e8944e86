using UnityEngine;

/// <summary>
/// Toggles the pause menu and freezes or resumes game time.
/// </summary>
public class pauseManager : MonoBehaviour
{
    public GameObject pauseMenue;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Pause()
    {
        if (pauseMenue.active)
        {
            // timeScale 0 stops FixedUpdate physics and deltaTime-based motion; Update still runs.
            Time.timeScale = 1;
            pauseMenue.active = false;
        }
        else
        {
            Time.timeScale = 0;
            pauseMenue.active = true;
        }
    }
    
}
