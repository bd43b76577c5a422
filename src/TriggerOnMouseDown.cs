/*
 * Fires the trigger when the 2D collider is clicked, but only while enabled.
 */
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class TriggerOnMouseDown : TriggerBase
{
    void OnMouseDown()
    {
        if (this.enabled)
        {
            OnTrigger();
        }
    }
}
