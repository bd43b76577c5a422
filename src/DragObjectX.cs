/*
 * Drags the object along x only, clamped between edgeBottomX and edgeTopX, while the left mouse
 * button is held, one step per frame.
 */
using UnityEngine;

public class DragObjectX : MonoBehaviour
{

    private Vector3 offset;
    private Camera curCamera;

    public float edgeBottomX;
    public float edgeTopX;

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
            transform.position = new Vector3(curCamera.ScreenToWorldPoint(Input.mousePosition + offset).x, transform.position.y, transform.position.z);
            // With edges -2 and 2, dragging to x = 3.5 fails this test and the next branch places
            // the object at x = 2.
            if (transform.position.x < edgeBottomX)
            {
                transform.position = new Vector3(edgeBottomX, transform.position.y, transform.position.z);
            }
            else if (transform.position.x > edgeTopX)
            {
                transform.position = new Vector3(edgeTopX, transform.position.y, transform.position.z);
            }
            yield return 0;
        }
    }
}
