/*
 * Slides the body left and right under the mouse, keeping y at 0. Start sets a symmetric limit
 * from the right edge of the screen minus half the renderer's width.
 */
using UnityEngine;

public class knife_VS_Fruit_Countroller : MonoBehaviour {
    public Camera cam;

    private float maxWidth;
    private bool canControl;

    void Start()
    {
        if(cam == null)
        {
            cam = Camera.main;
        }

        Vector3 screenCorner = new Vector3(Screen.width, Screen.height, 0.0f);
        Vector3 worldCorner = cam.ScreenToWorldPoint(screenCorner);

        float halfWidth = GetComponent<Renderer>().bounds.extents.x;
        // For example, a right edge at x = 8 and a half-width of 1 give a limit of 7, so x stays
        // between -7 and 7.
        maxWidth = worldCorner.x - halfWidth;
        canControl = false;
    }
    void FixedUpdate()
    {
        Vector3 targetPosition = cam.ScreenToWorldPoint(Input.mousePosition);
        Vector3 movePosition = new Vector3(targetPosition.x, 0.0f, 0.0f);

        float newXPosition = Mathf.Clamp(movePosition.x, -maxWidth, maxWidth);
        movePosition = new Vector3(newXPosition, movePosition.y, movePosition.z);

        // MovePosition runs each physics step, so the body tracks the mouse through the physics
        // step.
        GetComponent<Rigidbody2D>().MovePosition(movePosition);
    }

    public void ToggleControl(bool toggle)
    {
        canControl = toggle;
    }
}
