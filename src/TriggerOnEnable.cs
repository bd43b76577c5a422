/*
 * Fires the trigger delayTime seconds after this component is enabled, scheduled on a vp_Timer
 * handle.
 */
using UnityEngine;

public class TriggerOnEnable : TriggerBase
{
    public float delayTime;
    vp_Timer.Handle timer = new vp_Timer.Handle();
    private void OnEnable()
    {
        vp_Timer.In(delayTime, () =>
        {
            timer.Cancel();
            OnTrigger();
        }, timer);
    }
}
