/*
 * Tweens targetObj's local position to moveToObj's local position plus offset over duringTime;
 * with moveToUnit set, each Play retargets to the current unit.
 */
using UnityEngine;
using DG.Tweening;

public class EventMoveToGameObject : MonoBehaviour
{

    public GameObject targetObj;
    public GameObject moveToObj;
    public Vector3 offset;
    public bool moveToUnit;
    public float duringTime;
    private Tweener tw;

    public void Play()
    {
        if (moveToUnit)
        {
            moveToObj = Singleton<GameCtrl>.Instance.curUnit.gameObject;
        }
        tw = targetObj.transform.DOLocalMove(moveToObj.transform.localPosition + offset, duringTime);
    }

    public void Stop()
    {
        if (tw != null)
        {
            // Stop only pauses the tween, so it can be resumed rather than being killed.
            tw.Pause();
        }
    }
}
