/*
 * Moves targetObject between starPos and endPos using two reusable local-move tweens, one per
 * direction, each with its own ease and duration. The tweens are built on first use and kept alive
 * so later calls can restart them. Starting one direction first completes the other if it is still
 * playing. With haveCallBack set, the end of the forward move starts the backward one. With loop
 * also set, the end of the backward move starts the forward one again, so the object goes back and
 * forth.
 */
using UnityEngine;
using DG.Tweening;

public class EventTweenPosition : MonoBehaviour
{

    public GameObject targetObject;
    public Ease forwardEase = Ease.Linear;
    public Ease backwardEase = Ease.Linear;
    public Vector3 starPos;
    public Vector3 endPos;
    public float forwardTime;
    public float backwardTime;
    public bool loop;
    public bool haveCallBack = true;
    public bool playOnStart;
    /// <summary>
    /// Forward tween toward endPos, and backward tween toward starPos, both kept alive between
    /// plays.
    /// </summary>
    Tweener tweener1;
    Tweener tweener2;

    void Start()
    {
        if (playOnStart)
        {
            Play();
        }
    }

    public void Play()
    {
        // A newly built tween starts playing at once, so Restart is needed only when the tween
        // already exists.
        if (tweener1 == null)
        {
            tweener1 = GetTweener1();
        }
        else
        {
            if (tweener2 != null)
            {
                if (tweener2.IsPlaying())
                {
                    // Completing the backward tween puts the object at starPos before the forward
                    // move restarts from there.
                    tweener2.Complete();
                }
            }
            tweener1.Restart();
        }
    }

    /// <summary>
    /// Does the same as Play, which lets events name the direction explicitly.
    /// </summary>
    public void PlayForward()
    {
        if (tweener1 == null)
        {
            tweener1 = GetTweener1();
        }
        else
        {
            if (tweener2 != null)
            {
                if (tweener2.IsPlaying())
                {
                    tweener2.Complete();
                }
            }
            tweener1.Restart();
        }
    }

    public void PlayBackward()
    {

        if (tweener2 == null)
        {
            tweener2 = GetTweener2();
        }
        else
        {
            if (tweener1 != null)
            {
                if (tweener1.IsPlaying())
                {
                    tweener1.Complete();
                }
            }
            tweener2.Restart();
        }

    }


    Tweener GetTweener1()
    {
        Tweener onetw = targetObject.transform.DOLocalMove(endPos, forwardTime);
        // Auto-kill is off so the tween survives its completion and Restart can reuse it.
        onetw.SetAutoKill(false);
        if (haveCallBack)
            onetw.OnComplete(OnTweener1Complete);
        onetw.SetEase(forwardEase);
        return onetw;
    }

    Tweener GetTweener2()
    {
        Tweener onetw = targetObject.transform.DOLocalMove(starPos, backwardTime);
        onetw.SetAutoKill(false);
        if (haveCallBack)
            onetw.OnComplete(OnTweener2Complete);
        onetw.SetEase(backwardEase);
        return onetw;
    }

    void OnTweener1Complete()
    {
        if (tweener2 == null)
        {
            tweener2 = GetTweener2();
        }
        else
        {
            tweener2.Restart();
        }
    }
    void OnTweener2Complete()
    {
        if (loop)
        {
            Play();
        }
    }

    void Update()
    {
        // Pressing P replays the forward move on any object that carries this component.
        if (Input.GetKeyDown(KeyCode.P))
        {
            Play();
        }
    }
}
