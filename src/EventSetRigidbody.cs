/*
 * Switches an assigned Rigidbody2D between kinematic and dynamic, and logs an error if none is
 * set.
 */
using UnityEngine;

class EventSetRigidbody : MonoBehaviour
{
    public Rigidbody2D rigidbody2D;

    public void SetIsKinematic(bool enable)
    {
        if (null != rigidbody2D)
        {
            rigidbody2D.isKinematic = enable;
        }
        else {
            Debug.LogError("rigidbody2D is null");
        }
    }
}
