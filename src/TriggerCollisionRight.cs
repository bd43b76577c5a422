using UnityEngine;

public class TriggerCollisionRight : TriggerBase
{
    public string targetName = "Unit";
    public override void InitTrigger()
    {
        base.InitTrigger();
        triggerMaxCount = int.MaxValue;
    }
    
    /// <summary>
    /// Fires the trigger when a collider named targetName enters this trigger while its world x
    /// position is right of this object's.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider2d)
    {
        Debug.LogError("collider2d " + collider2d.gameObject.name);
        if (collider2d.gameObject.name == targetName && collider2d.gameObject.transform.position.x > gameObject.transform.position.x)
        {
            OnTrigger();
        }
    }
}
