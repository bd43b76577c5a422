/*
 * Spins the object about its z axis at speed degrees per second.
 */
using UnityEngine;

public class EventRotation : MonoBehaviour
{
    public float speed;
    private Transform mTransform;
    private float startRotateZ;

    void Start()
    {
        mTransform = transform;
        startRotateZ = mTransform.rotation.z;
    }

    void Update()
    {
        if (mTransform != null)
        {
            mTransform.Rotate(Vector3.forward * Time.deltaTime * speed);
        }
        else
        {
            // A missing cached transform is fetched again, skipping rotation for that frame.
            mTransform = transform;
        }
    }
}
