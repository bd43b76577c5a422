/*
 * Free mouse drag run as a held-button coroutine, with the dragged y kept no lower than minY.
 * Close freezes the object permanently, and presses are ignored while the component is disabled.
 */
using UnityEngine;

public class DragObjectAdvanceMinY : MonoBehaviour
{

    private Vector3 offset;
    private Camera curCamera;
    private bool closed;
    private Vector3 tempPos;
    public float minY;

    void Start()
    {
        curCamera = Camera.main;
    }

    System.Collections.IEnumerator OnMouseDown()
    {
        if (this.enabled)
        {
            // Its z carries the object's screen depth, since the mouse z is zero, so
            // ScreenToWorldPoint lands back on the object's plane.
            offset = curCamera.WorldToScreenPoint(transform.position) - new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

            while (Input.GetMouseButton(0))
            {
                if (!closed)
                {
                    tempPos = curCamera.ScreenToWorldPoint(Input.mousePosition + offset);
                    // For example with minY 1, a drag to y = 0.4 leaves the object at y = 1.
                    if (tempPos.y < minY)
                    {
                        tempPos.y = minY;
                    }
                    transform.position = tempPos;
                }
                yield return 0;
            }
        }
    }

    public void Close()
    {
        closed = true;
    }
}
