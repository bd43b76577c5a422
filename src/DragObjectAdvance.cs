/*
 * Drags the object freely with the mouse while the left button is held, keeping the grab offset.
 * Close freezes it for good, and presses are ignored while the component is disabled.
 */
using UnityEngine;

public class DragObjectAdvance : MonoBehaviour
{

    private Vector3 offset;
    private Camera curCamera;
    /// <summary>
    /// Set only by Close and never cleared.
    /// </summary>
    private bool closed;

    void Start()
    {
        curCamera = Camera.main;
    }

    System.Collections.IEnumerator OnMouseDown()
    {
        if (this.enabled)
        {
            offset = curCamera.WorldToScreenPoint(transform.position) - new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

            while (Input.GetMouseButton(0))
            {
                if(!closed)
                {
                    transform.position = curCamera.ScreenToWorldPoint(Input.mousePosition + offset);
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
