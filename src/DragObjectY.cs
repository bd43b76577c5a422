/*
 * Drags the object along y only, clamped between edgeBottomY and edgeTopY, while the left mouse
 * button is held, one step per frame.
 */
using UnityEngine;

public class DragObjectY : MonoBehaviour
{

    private Vector3 offset;
    private Camera curCamera;

    public float edgeBottomY;
    public float edgeTopY;

    void Start()
    {
        curCamera = Camera.main;
    }

    System.Collections.IEnumerator OnMouseDown()
    {
        // Grab offset in screen space; keeping it stops the object jumping to centre on the
        // cursor.
        offset = curCamera.WorldToScreenPoint(transform.position) - new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

        while (Input.GetMouseButton(0))
        {
            transform.position = new Vector3(transform.position.x, curCamera.ScreenToWorldPoint(Input.mousePosition + offset).y, transform.position.z);
            // With edges 0 and 5, dragging to y = -1.2 leaves the object at y = 0, and dragging to
            // 6 leaves it at 5.
            if (transform.position.y < edgeBottomY)
            {
                transform.position = new Vector3(transform.position.x, edgeBottomY, transform.position.z);
            }
            else if (transform.position.y > edgeTopY)
            {
                transform.position = new Vector3(transform.position.x, edgeTopY, transform.position.z);
            }
            yield return 0;
        }
    }
}
