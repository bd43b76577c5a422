/*
 * Fires the trigger when a 2D collision or trigger overlap involves an object whose name matches
 * either target name; both names default to the same value.
 */
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class TriggerCollision : TriggerBase
{
    public string targetName = "Unit";
    public string targetName2 = "Unit";

    public override void InitTrigger()
    {
        base.InitTrigger();

    }

    void OnCollisionEnter2D(Collision2D collision2d)
    {
        // Matching uses the exact GameObject name, so an instantiated copy that carries Unity's
        // "(Clone)" suffix does not match.
        if (collision2d.gameObject.name == targetName || collision2d.gameObject.name == targetName2)
        {
            OnTrigger();
        }
    }

    void OnTriggerEnter2D(Collider2D collider2d)
    {
        if (collider2d.gameObject.name == targetName || collider2d.gameObject.name == targetName2)
        {
            OnTrigger();
        }
    }
}
