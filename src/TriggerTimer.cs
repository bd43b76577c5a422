/*
 * Fires the trigger delayTime seconds after InitTrigger, once the base setup has run.
 */
using UnityEngine;

public class TriggerTimer : TriggerBase
{
    public float delayTime;
    vp_Timer.Handle timer = new vp_Timer.Handle();
    public override void InitTrigger()
    {
        base.InitTrigger();
        vp_Timer.In(delayTime, () =>
        {
            timer.Cancel();
            OnTrigger();
        }, timer);
    }
}
