/*
 * Shows a tip for some seconds; each call restarts the hide timer.
 */
using UnityEngine.UI;

public class MessageTipUI : BasePanelUI
{
    public Text tipText;

    public void ShowTip(string text, float seconds)
    {
        Show();
        tipText.text = text;
        CancelInvoke();
        Invoke("Hide", seconds);
    }
}
