/*
 * ShowSec places a "+NS" label at pos, floats it 30 units up over half a second, then fades it to
 * reduceSecEndColor over 0.2 seconds.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class HUDText : MonoBehaviour {

    public RectTransform reduceSecRoot;
    public Text reduceSecText;
    public Color reduceSecStartColor = Color.red;
    public Color reduceSecEndColor = new Color(1.0f, 0.0f, 0.0f, 0.0f);

    public void ShowSec(int sec, Vector3 pos)
    {
        // Killing both tweens first lets a repeated call restart from the start colour and
        // position instead of mixing with a move or fade still running.
        reduceSecText.rectTransform.DOKill();
        reduceSecText.DOKill();
        reduceSecRoot.position = pos;
        reduceSecText.text = string.Format("+{0}S", sec);
        reduceSecText.color = reduceSecStartColor;
        reduceSecText.rectTransform.localPosition = Vector3.zero;
        reduceSecText.rectTransform.DOLocalMove(new Vector3(0.0f, 30.0f), 0.5f).onComplete = () =>
        {
            reduceSecText.DOColor(reduceSecEndColor, 0.2f);
        };
    }
}
