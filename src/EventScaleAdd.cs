/*
 * Grows local scale by addScale on each call while enabled; once X exceeds maxScale.x, all three
 * axes snap to maxScale.
 */
using UnityEngine;

public class EventScaleAdd : MonoBehaviour
{
    public Vector3 addScale;
    public Vector3 maxScale;
    public void AddScale()
    {
        if (this.enabled == true)
            transform.localScale += addScale;

        if (transform.localScale.x > maxScale.x)
        {
            transform.localScale = maxScale;
        }
    }

    void Start()
    {

    }
}
