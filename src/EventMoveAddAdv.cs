/*
 * Tweens this object by a fixed offset at a constant speed and raises m_FinishEvent when the move
 * ends. Start records the start point and may autoplay. When playOnReset is set, each Play first
 * snaps back to that point, so repeated calls replay the same move instead of stacking offsets.
 * MoveAddX and MoveAddY replace the offset with a single-axis value before playing.
 */
using UnityEngine;
using DG.Tweening;

public class EventMoveAddAdv : MonoBehaviour
{
    public float speed = 1f;
    public Ease moveEase = Ease.Linear;
    public bool playOnStart = false;
    public bool playOnReset = true;
    public Vector3 moveAdd;//每次叠加的数据

    private Tweener m_tweener;

    [SerializeField]
    public VoidEvent m_FinishEvent;

    /// <summary>
    /// World position captured in Start; Reset snaps back to it.
    /// </summary>
    private Vector3 startPoint;

    void Start()
    {
        startPoint = transform.position;
        if (playOnStart)
        {
            Play();
        }
    }
    /// <summary>
    /// Unity also calls a method named Reset in the editor when the component is added or reset.
    /// </summary>
    private void Reset()
    {
        transform.position = startPoint;
    }

    public void Play()
    {
        if (playOnReset)
        {
            Reset();
        }

        // The snap back happens even while disabled; only the tween is skipped.
        if (!this.enabled)
        {
            return;
        }

        Vector3 newPos = transform.position + moveAdd;
        // Duration comes from distance over speed: an offset of (3,4,0) at speed 2 gives 5 / 2 =
        // 2.5 seconds.
        float durTime = Vector3.Distance(transform.position, newPos) / speed;

        m_tweener = transform.DOMove(newPos, durTime).OnComplete(() =>
        {
            if (m_FinishEvent != null)
            {
                m_FinishEvent.Invoke();
            }
        });
        m_tweener.SetEase(moveEase);
    }

    public void Stop()
    {
        if (m_tweener != null)
        {
            m_tweener.Kill();
        }
    }
    public void SetSpeed(float _speed)
    {
        speed = _speed;
    }



    public void MoveAddX(float moveAddX)
    {
        moveAdd = new Vector3(moveAddX, 0, 0);
        Play();
    }
    public void MoveAddY(float moveAddY)
    {
        moveAdd = new Vector3(0, moveAddY, 0);
        Play();
    }

}
