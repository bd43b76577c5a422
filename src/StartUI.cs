/*
 * Title screen. Show places the UI background and fills the version label. BtnEvent wires the
 * start, info, rate and share buttons and starts the title coroutine. The start button opens the
 * level panel and preloads the reward video that LevelItem's unlock plays.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using System.Collections;

public class StartUI : BasePanelUI
{
    public Text versionText;
    public Button button_start;
    public Button button_info;
    public Button button_rate;
    public Button button_share;
    public Text gameTitle;


    Vector3 uiUnitPos = new Vector3(-4f, -3.09f, 0);
    Vector3 toiletPos = new Vector3(5.08f, -2.1f, 0);

    public override void Init()
    {
        base.Init();
       
    }
	/// <summary>
	/// Waits one frame, then shows the title with the localized game name.
	/// </summary>
	public IEnumerator SetTitle()
	{
        yield return null;
		gameTitle.gameObject.SetActive(true);
		gameTitle.text = Singleton<Localization>.Instance.GetString("gamename");
	}
    public override void Show()
    {
        base.Show();
        Singleton<GameCtrl>.Instance.ShowUIBG(true, EUIAnimationState.Move, toiletPos, uiUnitPos);
        HYKBFcm hyFcm = FindObjectOfType<HYKBFcm>();
        // The version gets an _F suffix only when an HYKBFcm component is found and its OpenFcm
        // flag is set.
        if (null != hyFcm && hyFcm.OpenFcm)
        {
            versionText.text = Singleton<Main>.Instance.showVersion + "_F";
        }
        else
        {
            versionText.text = Singleton<Main>.Instance.showVersion;
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void BtnEvent()
    {
        base.BtnEvent();

        // Only the start button clears earlier listeners before adding its own.
        button_start.onClick.RemoveAllListeners();
        button_start.onClick.AddListener(delegate ()
        {
            
            Singleton<SoundManager>.Instance.PlayAudio("button");
            Hide();

            Singleton<GameCtrl>.Instance.levelPanel.Show();

            Singleton<SDKManager>.Instance.LoadRewardVideo();
        });

        button_info.onClick.AddListener(delegate ()
        {
            Singleton<SoundManager>.Instance.PlayAudio("button");
            Singleton<GameCtrl>.Instance.ShowInfoPanel();
            Debug.LogError("button info press");
        });

        button_rate.onClick.AddListener(delegate ()
        {
            Singleton<SoundManager>.Instance.PlayAudio("button");
            // The two listed channel types open the market page through Main; every other channel
            // opens the game page through HYKBManager.
            if (Singleton<Main>.Instance.channelType == EChannelType.ErCiYuan || Singleton<Main>.Instance.channelType == EChannelType.GooglePlay)
            {
                Singleton<Main>.Instance.OpenCurGameOnMarket(false);
            }
            else
            {
                Singleton<HYKBManager>.Instance.OpenOnHYKBApp(Singleton<HYKBManager>.Instance.GetHYKBGameId(Singleton<Main>.Instance.gameType));
            }
        });

        button_share.onClick.AddListener(delegate ()
        {
            Singleton<SoundManager>.Instance.PlayAudio("button");
            // Shares a fixed promotional text through Main's native share call.
            Singleton<Main>.Instance.AndroidNativeShare("《游戏人生-我的超级英雄》关于父亲和孩子的游戏，快来快爆下载吧 https://www.3839.com/a/117848.htm");
        });

        StartCoroutine(SetTitle());
    }
}
