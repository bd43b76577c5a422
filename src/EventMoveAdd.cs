/*
 * Shifts targetTSF's local position by addV3 instantly on each call.
 */
using UnityEngine;

public class EventMoveAdd : MonoBehaviour
{
    public Transform targetTSF;
    public Vector3 addV3;
    public void MoveAdd()
    {
        targetTSF.localPosition += addV3;
    }
}
