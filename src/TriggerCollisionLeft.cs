/*
 * Fires the trigger when a collider named targetName enters this trigger while its world x
 * position is left of this object's.
 */
using UnityEngine;

public class TriggerCollisionLeft : TriggerBase
{
    public string targetName = "Unit";
    public override void InitTrigger()
    {
        base.InitTrigger();
        triggerMaxCount = int.MaxValue;
    }

    private void OnTriggerEnter2D(Collider2D collider2d)
    {
        Debug.LogError("collider2d " + collider2d.gameObject.name);
        if (collider2d.gameObject.name == targetName && collider2d.gameObject.transform.position.x < gameObject.transform.position.x)
        {
            OnTrigger();
        }
    }
}
