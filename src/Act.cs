/*
 * Runs an action after a delay: BeginPlay schedules Play after the delay given to SetDely, on a
 * timer handle that Stop cancels and replaces. Finish invokes the stored callback only once per
 * Play, and Release clears the callback, cancels the timer and zeroes the delay, also only once
 * per Play, since Play resets both flags.
 */
using UnityEngine;

public class Act
{
    public delegate void OnFinishCallBack(Act act);
    OnFinishCallBack m_finishCallBack;

    vp_Timer.Handle m_timer = new vp_Timer.Handle();
    float m_delayTime = 0;
    bool m_finish = false;
    bool m_release = false;

    public void BeginPlay()
    {
        vp_Timer.In(m_delayTime, Play, m_timer);
    }

    public virtual void Play()
    {
        m_finish = false;
        m_release = false;
    }
    public virtual void Stop()
    {
        if (null != m_timer && m_timer.Active)
        {
            m_timer.Cancel();
            // A fresh handle replaces the cancelled one so a later BeginPlay schedules on a clean
            // handle.
            m_timer = new vp_Timer.Handle();
        }
    }


    public virtual void Finish()
    {
        if (m_finish == true)
            return;

        m_finish = true;
        if (null != m_finishCallBack)
        {
            m_finishCallBack(this);
        }
    }
    public virtual void Release()
    {
        if (m_release == true)
            return;

        m_release = true;
        m_finishCallBack = null;

        m_timer.Cancel();
        m_delayTime = 0;
    }

    public void SetFinishCallBack(OnFinishCallBack callBack)
    {
        m_finishCallBack = callBack;
    }

    public void SetDely(float delyTime)
    {
        m_delayTime = delyTime;
    }

}
