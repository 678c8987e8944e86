using UnityEngine;

/// <summary>
/// Keeps this UI marker at a quarter of screen height, the line the firing script uses for mouse
/// tracking.
/// </summary>
public class lineMarcker : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.position = new Vector2(transform.position.x,Screen.height/4);
    }
}
