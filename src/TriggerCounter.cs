/*
 * Fires the trigger once AddCount1 has been called needCount times since InitTrigger; later calls
 * fire again because the check uses >=.
 */
using UnityEngine;

public class TriggerCounter : TriggerBase
{
    public int needCount;
    public int curCount;
    public override void InitTrigger()
    {
        base.InitTrigger();
        curCount = 0;
    }

    public void AddCount1()
    {
        curCount++;
        Judge();
    }

    private void Judge()
    {
        if (curCount >= needCount)
        {
            OnTrigger();
        }
    }
}
