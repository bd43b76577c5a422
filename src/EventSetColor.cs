/*
 * Applies targetColor to the assigned SpriteRenderer, the assigned TextMesh, or both; unassigned
 * targets are skipped without any message.
 */
using UnityEngine;

public class EventSetColor : MonoBehaviour
{
    public Color targetColor;
    public SpriteRenderer targetSprte;
    public TextMesh targetTextMesh;
    public void SetColor()
    {
        if (null != targetSprte)
        {
            targetSprte.color = targetColor;
        }

        if (null != targetTextMesh)
        {
            targetTextMesh.color = targetColor;
        }
    }
}
