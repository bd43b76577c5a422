/*
 * Snaps a GameObject to one edge of the game camera's view shortly after it starts, keeping its
 * other two coordinates and then adding offset. Start schedules SetPosition, which picks the edge
 * from ePosition and reads that edge's coordinate from the GameCamera singleton.
 */
using UnityEngine;
using UnityEngine.UI;

public enum EAdjustPosition
{
    TOP,
    BOTTOM,
    LEFT,
    RIGHT
}

public class AdjustPosition : MonoBehaviour
{
    public EAdjustPosition ePosition;
    public Vector3 offset;

    void Start()
    {
        // Invoke finds the method by its name string, so renaming SetPosition without changing
        // this string stops the snap with no compile error.
        Invoke("SetPosition", 0.01f);
    }

    private void SetPosition()
    {
        switch (ePosition)
        {
            case EAdjustPosition.TOP:
                {
                    transform.position = new Vector3(transform.position.x, Singleton<GameCamera>.Instance.BorderTopY(), transform.position.z) + offset;
                    break;
                }
            case EAdjustPosition.BOTTOM:
                {
                    transform.position = new Vector3(transform.position.x, Singleton<GameCamera>.Instance.BorderBottomY(), transform.position.z) + offset;
                    break;
                }
            case EAdjustPosition.LEFT:
                {
                    transform.position = new Vector3(Singleton<GameCamera>.Instance.BorderLeftX(), transform.position.y, transform.position.z) + offset;
                    break;
                }
            case EAdjustPosition.RIGHT:
                {
                    transform.position = new Vector3(Singleton<GameCamera>.Instance.BorderRightX(), transform.position.y, transform.position.z) + offset;
                    break;
                }
        }
    }
}
