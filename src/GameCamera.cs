/*
 * Computes the camera's visible edges once in Awake, at z 0, from its orthographic half-height and
 * half-width (half-height times aspect). The Border methods return those edge coordinates, so
 * later camera moves do not change them.
 */
using UnityEngine;

public class GameCamera : Singleton<GameCamera>
{
    public Vector3 topCenterPos;
    public Vector3 bottomCenterPos;
    public Vector3 leftCenterPos;
    public Vector3 rightCenterPos;

    void Awake()
    {
        Camera gameCamera = GetComponent<Camera>();
        Vector3 pos = transform.position;
        float halfHeight = gameCamera.orthographicSize;
        // With orthographicSize 5 and aspect 16/9 at x 0, half-width is about 8.89, so BorderLeftX
        // gives -8.89.
        float halfWidth = gameCamera.orthographicSize * gameCamera.aspect;
        topCenterPos = new Vector3(pos.x, pos.y + halfHeight, 0);
        bottomCenterPos = new Vector3(pos.x, pos.y - halfHeight, 0);
        leftCenterPos = new Vector3(pos.x - halfWidth, pos.y, 0);
        rightCenterPos = new Vector3(pos.x + halfWidth, pos.y, 0);
    }

    public float BorderTopY()
    {
        return topCenterPos.y;
    }

    public float BorderBottomY()
    {
        return bottomCenterPos.y;
    }

    public float BorderLeftX()
    {
        return leftCenterPos.x;
    }

    public float BorderRightX()
    {
        return rightCenterPos.x;
    }
}
