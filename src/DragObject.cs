/*
 * Lets the mouse drag the object horizontally between edgeLeftX and edgeRightX, keeping y and z.
 * OnMouseDown runs as a coroutine that repeats every frame while the left button stays down.
 */
using UnityEngine;

public class DragObject : MonoBehaviour
{

    private Vector3 offset;
    private Camera curCamera;

    public float edgeLeftX;
    public float edgeRightX;

    void Start()
    {
        curCamera = Camera.main;
    }

    System.Collections.IEnumerator OnMouseDown()
    {
        // Screen-space gap between object and cursor at the press, so the object keeps its grab
        // point; its z is the object's camera depth, which ScreenToWorldPoint needs.
        offset = curCamera.WorldToScreenPoint(transform.position) - new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

        while (Input.GetMouseButton(0))
        {
            transform.position = new Vector3(curCamera.ScreenToWorldPoint(Input.mousePosition + offset).x, transform.position.y, transform.position.z);
            if (transform.position.x < edgeLeftX)
            {
                transform.position = new Vector3(edgeLeftX, transform.position.y, transform.position.z);
            }else if(transform.position.x > edgeRightX)
            {
                transform.position = new Vector3(edgeRightX, transform.position.y, transform.position.z);
            }
            // Waits one frame per step, so the clamp below applies to every frame of the drag.
            yield return 0;
        }
    }
}
