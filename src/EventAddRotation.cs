/*
 * Tweens a transform's local rotation to its current angles plus an extra Z angle over durTime
 * seconds.
 */
using UnityEngine;
using DG.Tweening;

public class EventAddRotation : MonoBehaviour
{
    public Transform targetTsf;
    public float durTime = 1f;

    public void AddRotation(int angle)
    {
        targetTsf.DOLocalRotate(targetTsf.rotation.eulerAngles + (new Vector3(0, 0, angle)), durTime);
    }
}
