/*
 * Panel showing the product name and version, with a button that opens an external web page. Show
 * refreshes the version text, Hide plays the button sound, and BtnEvent wires the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoPanel : BasePanelUI
{
    public Button buttonQQ;
    public Text ideaText;
	public Text nameVersionText;

    public override void Init()
    {
        base.Init();

    }

    public override void Show()
    {
        base.Show();
		// Refreshed on each Show, so the text reflects the current version value.
		nameVersionText.text = string.Format("{0} {1}", Application.productName, Singleton<Main>.Instance.showVersion);
    }

    public override void Hide()
    {
        Singleton<SoundManager>.Instance.PlayAudio("button", false, 1.00f);
        base.Hide();
    }

    public override void BtnEvent()
    {
        base.BtnEvent();
        // Plays the click sound, then opens the page in the system browser.
        buttonQQ.onClick.AddListener(()=> {
            Singleton<SoundManager>.Instance.PlayAudio("button", false, 1.00f);
            Application.OpenURL("https://group.example/join");
        });
    }
}
