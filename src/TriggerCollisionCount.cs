/*
 * Counts contacts from objects named like either target and fires the trigger once the count
 * reaches needCount, then again on every later contact. InitTrigger removes the fire limit by
 * raising it to int.MaxValue and zeroes the count.
 */
using UnityEngine;

public class TriggerCollisionCount : TriggerBase
{
    public string targetName = "Unit";
    public string targetName2 = "Unit";
    public int needCount = 0;
    private int curCount = 0;
    public override void InitTrigger()
    {
        base.InitTrigger();
        triggerMaxCount = int.MaxValue;
        curCount = 0;
    }

    void OnCollisionEnter2D(Collision2D collision2d)
    {
        Debug.LogError("collision2d "+ collision2d.gameObject.name);
        if (collision2d.gameObject.name == targetName || collision2d.gameObject.name == targetName2)
        {
            curCount++;
            // Example: with needCount 3, the third matching contact and every later one call
            // OnTrigger; with needCount 0, the first contact already fires.
            if (curCount >= needCount)
            {
                OnTrigger();
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collider2d)
    {
        Debug.LogError("collider2d " + collider2d.gameObject.name);
        if (collider2d.gameObject.name == targetName || collider2d.gameObject.name == targetName2)
        {
            curCount++;
            if (curCount >= needCount)
            {
                OnTrigger();
            }
        }
    }
}
