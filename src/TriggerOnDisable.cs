/*
 * Fires the trigger delayTime seconds after this component is disabled, scheduled on a vp_Timer
 * handle.
 */
using UnityEngine;

public class TriggerOnDisable : TriggerBase
{
    public float delayTime;
    vp_Timer.Handle timer = new vp_Timer.Handle();
    private void OnDisable()
    {
        vp_Timer.In(delayTime, () =>
        {
            timer.Cancel();
            OnTrigger();
        }, timer);
    }
}
