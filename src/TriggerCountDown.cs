/*
 * Shows a localized countdown from 7 to 1, one second apart after a 0.1 s start, then fires one
 * second after showing 1; CancelInvoke drops any chain already running.
 */
using UnityEngine;

public class TriggerCountDown : TriggerBase
{
    private int totalTime = 7;
    public TextMesh textMesh;
    public override void InitTrigger()
    {
        curTime = totalTime;
        CancelInvoke();
        Invoke("CountDown", 0.1f);
    }
    private int curTime;
    private void CountDown()
    {
        if (curTime < 1)
        {
            OnTrigger();
            return;
        }
        textMesh.text = Localization.Instance.GetFormatString("Level_Test2", curTime);
        curTime--;
        Invoke("CountDown", 1f);
    }

}
