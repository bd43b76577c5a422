/*
 * Toggles an assigned 3D collider's enabled flag, and logs an error when none is assigned.
 */
using UnityEngine;

public class EventSetCollider : MonoBehaviour
{
    public Collider mCollider;

    public void SetCollider(bool enable)
    {
        if (null != mCollider)
        {
            mCollider.enabled = enable;
        }
        else {
            Debug.LogError("mCollider is null");
        }
    }
}
