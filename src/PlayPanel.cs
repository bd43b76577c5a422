/*
 * In-level HUD. Show sets the level text and audio icon and, for level 1 or below, opens a guide
 * overlay that keeps GameCtrl in the Menu state until it is closed. The buttons return to the
 * start screen, reset the level, toggle sound or open the tip panel. UpdateCtrlButton sets up the
 * on-screen controls and the unit's physics from the loaded GameLevel. Hide clears held buttons
 * and the warning colour so the next level starts clean.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using uTools;
using DG.Tweening;
using HKEvent;

public class PlayPanel : BasePanelUI
{
    #region CtrlEventObj

    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject jumpButton;


    #endregion

    #region Ui object component field
    public Sprite spriteAudioOpen;
    public Sprite spriteAudioClose;
    public Button buttonMain;
    public Button buttonReplay;
    public Button buttonAudio;
    public Image buttonAudioImage;
    public Button buttonTip;
    public Text tipCountText;
    public Text levelText;
    public Image timeBar;
    public Image barBg;
    public uTweenColor barBgTweenColor;
    public Text timeText;

    //guide
    public Transform[] tipObjects;
    public GameObject[] maskObjects;
    public Button closeGuideBtn;
    #endregion

    #region DragObject component
    public ButtonPress leftButtonPress;
    public ButtonPress rightButtonPress;
    public ButtonDown jumpButtonDown;
    #endregion
     
     bool isShowGuide = false;
    int maxAddTimeCount = 5;//增加时间最大次数
    public bool isGetTip = false;
    float updateRate = 0.05f;
    int addTimeCount = 0;
    LevelData levelData;
    /// <summary>
    /// Counts replays of the current level; it is cleared in Hide and set to 0 by ResultUI before
    /// the next level loads.
    /// </summary>
    public int replayCount = 0;
    #region override

    public override void Init()
    {
        base.Init();
        rootRect.gameObject.SetActive(false);
        // Paired with the UnRegister call in OnRealse.
        Singleton<EventManager>.Instance.Register(UConst.Event_Update_Tip_Count, UpdateTipCountEvent);
    }

    public override void BtnEvent()
    {
        base.BtnEvent();
        buttonMain.onClick.AddListener(delegate ()
        {
            Singleton<SoundManager>.Instance.PlayAudio("button");
            // Cancels GameCtrl's pending Invoke calls before leaving, then switches off the level
            // and unit objects instead of releasing them.
            Singleton<GameCtrl>.Instance.CancelInvoke();
            Singleton<GameCtrl>.Instance.ShowStartPanel();
            Singleton<GameCtrl>.Instance.curGameLevel.gameObject.SetActive(false);
            Singleton<GameCtrl>.Instance.curUnit.gameObject.SetActive(false);
        });

        buttonReplay.onClick.AddListener(delegate ()
        {
            Singleton<SoundManager>.Instance.PlayAudio("button");
            Singleton<GameCtrl>.Instance.ResetCurLevel();
            replayCount += 1;
        });

        buttonAudio.onClick.AddListener(delegate ()
        {
            AudioBtnClick();
        });

        buttonTip.onClick.AddListener(delegate ()
        {
            TipBtnClick();
        });

        closeGuideBtn.onClick.AddListener(delegate ()
        {
            Singleton<SoundManager>.Instance.PlayAudio("button");
            ShowGuide(false);
        });
        UpdateSoundBtnImage();
    }

    //更新声音
    void UpdateSoundBtnImage()
    {
        if (Singleton<SoundManager>.Instance.SoundOpen)
        {
            buttonAudioImage.sprite = spriteAudioOpen;
        }
        else
        {
            buttonAudioImage.sprite = spriteAudioClose;
        }
    }

    public override void Show()
    {
        // Drops this panel's pending Invoke calls left over from the previous level.
        CancelInvoke();
        // The guide appears only for level 1 or below; later levels start directly in the Game
        // state.
        if (Singleton<GameCtrl>.Instance.CurLevelId<= 1)
        {
            ShowGuide(true);
        }
        else
        {
            ShowGuide(false);
        }
        // Per-level state is reset before the panel is displayed.
        isGetTip = false;
        addTimeCount = 0;//add time count
        Singleton<GameCtrl>.Instance.ShowUIBG(false, EUIAnimationState.Move, Vector3.zero, Vector3.zero);
        SetLevelText();
        SetTipCountText();
        UpdateSoundBtnImage();
        base.Show();
       
    }

    /// <summary>
    /// Switches the masks, tip objects and close button together, skipping null array entries. Tip
    /// objects move under rootRect and are placed last so they draw on top. The game state follows
    /// the guide: Menu while it shows, Game once it closes.
    /// </summary>
    void ShowGuide(bool show)
    {
        isShowGuide = show;
        for (int i=0;i< maskObjects.Length;++i)
        {
            if (null != maskObjects[i])
            {
                maskObjects[i].SetActive(show);
            }

        }
        for(int i = 0; i < tipObjects.Length; ++i)
        {
            if(null != tipObjects[i])
            {
                tipObjects[i].gameObject.SetActive(show);
            }          
            if (show && null != tipObjects[i])
            {
                tipObjects[i].SetParent(rootRect);
                tipObjects[i].SetAsLastSibling();
            }
        }
        closeGuideBtn.gameObject.SetActive(show);
        if (show)
        {
            Singleton<GameCtrl>.Instance.gameState = EGameState.Menu;
        }
        else
        {
            Singleton<GameCtrl>.Instance.gameState = EGameState.Game;
        }
    }

    /// <summary>
    /// Releases both press buttons so one held when the panel closed does not stay pressed into the
    /// next level. It also stops the bar colour tween and restores the bar to white.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        replayCount = 0;
        leftButtonPress.IsPress = false;
        rightButtonPress.IsPress = false;
        barBgTweenColor.enabled = false;
        barBg.color = Color.white;
    }

    void SetLevelText()
    {
        levelText.text = "Level " + Singleton<GameCtrl>.Instance.CurLevelId;
    }

    void SetTipCountText()
    {
        tipCountText.text = Singleton<GameCtrl>.Instance.TipCount.ToString();
        tipCountText.text = string.Empty;
    }

    void AudioBtnClick()
    {
        Singleton<SoundManager>.Instance.PlayAudio("button");
        // SoundOpen is read before the toggle: when sound is open, music and sound stop, and when
        // it is closed, both resume. The icon is then refreshed from the new state.
        if (Singleton<SoundManager>.Instance.SoundOpen)
        {
            Singleton<SoundManager>.Instance.StopMusic();
            Singleton<SoundManager>.Instance.StopSound();
        }
        else
        {
            Singleton<SoundManager>.Instance.ResumeMusic();
            Singleton<SoundManager>.Instance.ResumeSound();
        }
        UpdateSoundBtnImage();
    }

    void TipBtnClick()
    {
        Singleton<SoundManager>.Instance.PlayAudio("button");
        // The tip text is the localized string keyed by the current level's prefab name. isGetTip,
        // reset to false in each Show, is passed along to the tip panel.
        string key = Singleton<Localization>.Instance.GetString(Singleton<GameCtrl>.Instance.CurLevelPrefabName);
        Singleton<GameCtrl>.Instance.tipPanel.Show(key, isGetTip);
    }

    public override void OnRealse()
    {
        base.OnRealse();
        Singleton<EventManager>.Instance.UnRegister(UConst.Event_Update_Tip_Count, UpdateTipCountEvent);
    }
    #endregion
    void UpdateTipCountEvent(System.Object sender, HKEvent.Event args)
    {
        SetTipCountText();
    }
    /// <summary>
    /// Starts the bar background colour tween; Hide switches it off again.
    /// </summary>
    void TimeLessTip()
    {
        barBgTweenColor.enabled = true;
    }

    /// <summary>
    /// Returns without any change for a null level. Button visibility and whether the press
    /// components respond come from the level's flags. curUnit must exist, while its dragObject is
    /// optional.
    /// </summary>
    public void UpdateCtrlButton(GameLevel gameLevel)
    {
        if (null == gameLevel)
        {
            return;
        }
        leftButton.SetActive(gameLevel.showLeftButton);
        rightButton.SetActive(gameLevel.showRightButton);
        jumpButton.SetActive(gameLevel.showJumpButton);
        leftButtonPress.enabled = gameLevel.useUICtrl;
        rightButtonPress.enabled = gameLevel.useUICtrl;
        jumpButtonDown.enabled = gameLevel.useUICtrl;
        if (null != Singleton<GameCtrl>.Instance.curUnit.dragObject)
        {
            Singleton<GameCtrl>.Instance.curUnit.dragObject.enabled = gameLevel.unitCanDrag;
        }
        Singleton<GameCtrl>.Instance.curUnit.Rig.isKinematic = gameLevel.unitIsKinematic;
    }
}
