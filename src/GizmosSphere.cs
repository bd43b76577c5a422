/*
 * Draws a solid editor gizmo sphere of colour and radius size at the object.
 */
using UnityEngine;

public class GizmosSphere : MonoBehaviour
{
    public Color color = Color.yellow;
    public float size = 0.5f;

    void OnDrawGizmos()
    {
        Gizmos.color = color;

        Gizmos.DrawSphere(transform.position, size);
    }
}
