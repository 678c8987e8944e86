/*
 * Tracks a Fire1 press, drag and release in screen pixels, dividing offsets and length by devider.
 */
using UnityEngine;

public class swipDetection : MonoBehaviour
{

    public float startX, startY, endX, endY;
    public float swipeDistance;
    public float tempSwipeDistance;
    public float swipeAmmountX;
    public float swipeAmmountY;
    public float  devider = 25;
    void Update()
    {
        if(Input.GetButtonDown("Fire1"))
        {
            startX = Input.mousePosition.x;
            startY = Input.mousePosition.y;
        }
        if(Input.GetButton("Fire1"))
        {
            endX = Input.mousePosition.x;
            endY = Input.mousePosition.y;
            // Recomputed each held frame, so these follow the live drag; a 100-pixel rightward
            // drag with devider 25 gives 4.
            swipeAmmountX = (endX - startX) /devider;
            swipeAmmountY = (endY - startY) /devider;
            tempSwipeDistance = Vector3.Distance(new Vector3(startX, startY, 0), new Vector3(endX, endY, 0)) /devider;

        }
        if (Input.GetButtonUp("Fire1"))
        {
            // Only updates on release, keeping the straight-line length from the last held frame;
            // direction is not kept here.
            swipeDistance = tempSwipeDistance;

        }
    }
}
