/*
 * Each LateUpdate, when the object is over 0.2 units from targetTsf, starts a DOTween move to the
 * target's current position lasting distance divided by speed.
 */
using UnityEngine;
using DG.Tweening;

public class FollowTarget : MonoBehaviour
{
    public Transform targetTsf;
    public float speed = 3.0f;

    void Start()
    {

    }

    private void LateUpdate()
    {
        float dis = Vector3.Distance(targetTsf.position, transform.position);
        if(dis > 0.2f)
        {
            transform.DOMove(targetTsf.position, dis / speed);
        }
    }
}
