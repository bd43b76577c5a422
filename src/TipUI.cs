/*
 * Tip panel that shows a lock and a free-tip button until the tip is unlocked, then shows the tip
 * text instead. The free-tip button plays a reward video through SDKManager, and its callback sets
 * the play panel's isGetTip and calls Show again with the stored tip and true.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipUI : BasePanelUI
{
    public Image lockImage;
    public Text tipText;
    public Button freeTipButton;
    public Text freeTipButtonText;
    public Text clickEmptyButtonTtext;

    private string tip = string.Empty;
    private bool isGetTip;

    public override void Init()
    {
        base.Init();
    }

    public override void BtnEvent()
    {
        base.BtnEvent();
        freeTipButton.onClick.AddListener(() =>
        {
            Singleton<SoundManager>.Instance.PlayAudio("button", false, 1.0f); 
            Singleton<SDKManager>.Instance.ShowRewardVideo(() =>{
                Singleton<GameCtrl>.Instance.playPanel.isGetTip = true;
                Show(tip, true);
            });
        });
        clickEmptyButtonTtext.text = Singleton<Localization>.Instance.GetString("click_empty_close");
        freeTipButtonText.text = Singleton<Localization>.Instance.GetString("guide_play_tip");
    }

    public void Show(string _tip, bool getTip)
    {
        base.Show();
        // Stored so the reward callback can show the same tip once unlocked.
        tip = _tip;
        isGetTip = getTip;
        lockImage.gameObject.SetActive(!isGetTip);
        tipText.gameObject.SetActive(isGetTip);
        freeTipButton.gameObject.SetActive(!isGetTip);
        tipText.text = tip;
    }

    public override void Hide()
    {
        // The button sound plays on every Hide, whatever closes the panel.
        Singleton<SoundManager>.Instance.PlayAudio("button", false, 1.0f); 
        base.Hide();
    }
}
