/*
 * Fires the trigger each time an object named targetName or targetName2 leaves this object, either
 * when a physics collision ends or when a trigger overlap ends.
 */
using UnityEngine;

public class TriggerCollisionExit : TriggerBase
{
    public string targetName = "Unit";
    public string targetName2 = "Unit";
    public override void InitTrigger()
    {
        base.InitTrigger();
        // Assigned after the base setup, so it overrides whatever limit the base gives
        // triggerMaxCount.
        triggerMaxCount = int.MaxValue;
    }

    private void OnCollisionExit2D(Collision2D collision2d)
    {
        Debug.LogError("collision exit 2d " + collision2d.gameObject.name);
        if (collision2d.gameObject.name == targetName || collision2d.gameObject.name == targetName2)
        {
            OnTrigger();
        }
    }

    private void OnTriggerExit2D(Collider2D collider2D)
    {
        Debug.LogError("collider2D exit 2d " + collider2D.gameObject.name);
        if (collider2D.gameObject.name == targetName || collider2D.gameObject.name == targetName2)
        {
            OnTrigger();
        }
    }
}
