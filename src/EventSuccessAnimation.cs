/*
 * Plays a celebration on the current unit: a quick jump to one unit above the level's target, one
 * full spin, then a one-second glide down onto the target. Each stage starts from the previous
 * tween's completion callback.
 */
using UnityEngine;
using DG.Tweening;

public class EventSuccessAnimation : MonoBehaviour
{
    Vector3 jump=new  Vector3(0,1,0);
    float jiumpTime = 0.2f;
    float downTime = 1f;
    float rotTime = 0.3f;
    Vector3 targetPos;
    Transform unitTsf;

    void Init()
    {
        targetPos = Singleton<GameCtrl>.Instance.curGameLevel.GetTargetPos();
        unitTsf = Singleton<GameCtrl>.Instance.curUnit.transform;
    }

    public void Jump()
    {
        Init();
        unitTsf.DOJump(targetPos+jump, 1,1,jiumpTime).OnComplete(Rot);
    }

    void Rot()
    {
        unitTsf.DORotate(new Vector3(0, 0, 360),rotTime,RotateMode.LocalAxisAdd).OnComplete(Down);
    }

    void Down()
    {
        unitTsf.DOMove(targetPos, downTime);

    }

}
