/*
 * Runs a traffic-light sequence on three sprites: red for redTime, then yellow for yellowTime,
 * then green for greenTime, after which the trigger fires. Unlit lamps are dimmed to
 * half-intensity colors instead of being hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TriggerLight : TriggerBase
{
    public float redTime;
    public float yellowTime;
    public float greenTime;
    public SpriteRenderer redSprite;
    public SpriteRenderer yellowSprite;
    public SpriteRenderer greenSprite;
    
    public override void InitTrigger()
    {
        StartCoroutine(Light());
    }

    public IEnumerator Light()
    {
        // Waits one frame, so the first colors are set on the frame after InitTrigger starts the
        // coroutine.
        yield return null;
        redSprite.color = Color.red;
        yellowSprite.color = new Color(0.5f, 0.5f, 0);
        greenSprite.color = new Color(0, 0.5f, 0);
        yield return new WaitForSeconds(redTime);
        redSprite.color = new Color(0.5f, 0, 0);
        yellowSprite.color = Color.yellow;
        yield return new WaitForSeconds(yellowTime);
        yellowSprite.color = new Color(0.5f, 0.5f, 0);
        greenSprite.color = Color.green;
        yield return new WaitForSeconds(greenTime);
        OnTrigger();
    }
}
