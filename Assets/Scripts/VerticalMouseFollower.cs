/*
 * Moves the body up and down to follow the mouse, with x held at 0. Start sets the limit from the
 * top of the screen minus half the sprite's height.
 */
using UnityEngine;

public class VerticalMouseFollower : MonoBehaviour
{
    public Camera cam;

    private float maxHeight;
    private bool canControl;

    void Start()
    {
        if(cam == null)
        {
            cam = Camera.main;
        }

        // The top-right screen corner, converted to world space, gives the top edge's y.
        Vector3 screenCorner = new Vector3(Screen.width, Screen.height, 0.0f);
        Vector3 worldCorner = cam.ScreenToWorldPoint(screenCorner);

        float halfHeight = GetComponent<Renderer>().bounds.extents.y;
        maxHeight = worldCorner.y - halfHeight;
        canControl = false;
    }
    void FixedUpdate()
    {
        Vector3 targetPosition = cam.ScreenToWorldPoint(Input.mousePosition);
        // The mouse's y is held in the x slot here. The next lines move it into y.
        Vector3 movePosition = new Vector3(targetPosition.y, 0.0f, 0.0f);

        // Keeps the value within ±maxHeight, e.g. corner 5 and extent 0.5 give -4.5 to 4.5.
        float newYPosition = Mathf.Clamp(movePosition.x, -maxHeight, maxHeight);
        // x becomes 0, the unused y slot, so the body stays on the vertical line x = 0.
        movePosition = new Vector3(movePosition.y, newYPosition, movePosition.z);

        // This moves the body through the physics step on every FixedUpdate.
        GetComponent<Rigidbody2D>().MovePosition(movePosition);
    }

    public void ToggleControl(bool toggle)
    {
        canControl = toggle;
    }
}
