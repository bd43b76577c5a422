/*
 * End-of-level panel. ShowResult records the outcome, picks the buttons, animates the earned stars
 * and then shows the panel. On success the level gets one star and the next level is unlocked.
 * Next appears while the following level is in the current chapter; otherwise Story replaces Next
 * and Main. The button handlers release or reset the level and pass control to the level panel,
 * the play panel or the story screen.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class ResultUI : BasePanelUI
{
    public Button buttonNext;
    public Button buttonMain;
    public Button buttonRestart;
    public Button buttonStory;
    public Button buttonWalkthrough;
    public Text walkthroughText;
    public Text resultText;
    public Image[] starts;
    public HKeyGameItem hkeyGameItem;
    public override void Init()
    {
        base.Init();
      
    }

    #region Show

    /// <summary>
    /// result true success
    /// </summary>
    /// <param name="result"></param>
    public void ShowResult(bool result)
    {
        // Main and walkthrough start visible, and the branches below hide them where needed.
        buttonMain.gameObject.SetActive(true);
        buttonWalkthrough.gameObject.SetActive(true);
        if (result)
        {
            Singleton<GameCtrl>.Instance.SetLevelStar(Singleton<GameCtrl>.Instance.CurLevelId, 1);
            // Unlocks CurLevelId + 1, so finishing level 4 opens level 5.
            Singleton<GameCtrl>.Instance.SetMaxLevel(Singleton<GameCtrl>.Instance.CurLevelId + 1, false);

            // LevelItem reads level n with GetLevelData(n - 1), so this call with CurLevelId reads
            // the level after the finished one. A null entry or a different chapter ends the
            // chapter, and the Story button is offered instead.
            LevelData curLevelData = Singleton<GameCtrl>.Instance.GetLevelData(Singleton<GameCtrl>.Instance.CurLevelId);
            if(curLevelData!=null && curLevelData.chapterId== Singleton<GameCtrl>.Instance.CurChapterId)
            {
                buttonNext.gameObject.SetActive(true);
                buttonWalkthrough.gameObject.SetActive(true);
                buttonStory.gameObject.SetActive(false);
            }
            else
            {
                //no walkthrough
                buttonWalkthrough.gameObject.SetActive(false);

                buttonNext.gameObject.SetActive(false);
                buttonMain.gameObject.SetActive(false);
                buttonStory.gameObject.SetActive(true);
            }
            
            buttonRestart.gameObject.SetActive(false);
            SetStar(1);
            resultText.text = Singleton<Localization>.Instance.GetString("success");
            walkthroughText.text = Singleton<Localization>.Instance.GetString("button_walkthrough_share");
        }
        else
        {
            buttonNext.gameObject.SetActive(false);
            buttonStory.gameObject.SetActive(false);
            buttonRestart.gameObject.SetActive(true);

            // A failure shows no stars and offers Restart instead of Next.
            SetStar(0);
            resultText.text = Singleton<Localization>.Instance.GetString("failure");
            walkthroughText.text = Singleton<Localization>.Instance.GetString("button_walkthrough_watch");
        }
        hkeyGameItem.gameObject.SetActive(false);
        base.Show();

    }
    #endregion

    public override void BtnEvent()
    {
        base.BtnEvent();
        buttonMain.onClick.AddListener(delegate ()
        {
            Singleton<SoundManager>.Instance.PlayAudio("button");

            // The level is released before the level panel opens.
            Singleton<GameCtrl>.Instance.ReleaseCurLevel();

            Singleton<GameCtrl>.Instance.ShowLevelPanel();
        });

        buttonNext.onClick.AddListener(delegate ()
        {
            Singleton<SoundManager>.Instance.PlayAudio("button");//play btn sound

            // Loads CurLevelId + 1; once it has loaded, the play panel's replay count is cleared
            // before that panel is shown.
            Singleton<GameCtrl>.Instance.LoadLevel(Singleton<GameCtrl>.Instance.CurLevelId + 1, delegate ()
            {
                Singleton<GameCtrl>.Instance.playPanel.replayCount = 0;
                Singleton<GameCtrl>.Instance.ShowPlayPanel();
            });
        });

        buttonRestart.onClick.AddListener(delegate ()
        {
            Singleton<SoundManager>.Instance.PlayAudio("button");
            Singleton<GameCtrl>.Instance.ResetCurLevel();
            Hide();
        });

        buttonStory.onClick.AddListener(delegate ()
        {
            Singleton<SoundManager>.Instance.PlayAudio("button");

            Singleton<GameCtrl>.Instance.ReleaseCurLevel();
            Singleton<GameCtrl>.Instance.storyUI.Show(Singleton<GameCtrl>.Instance.CurChapterId);
            Hide();
        });

        buttonWalkthrough.onClick.AddListener(delegate () {
            Singleton<SoundManager>.Instance.PlayAudio("button");//play btn sound
            Application.OpenURL("https://bbs.3839.com/forum-12635.htm");
        });
    }

    /// <summary>
    /// Every star is first shrunk to zero. The first starCount stars are switched on and scaled up
    /// with a 0.5 second stagger: star 0 starts at once and star 1 after 0.5 seconds. The rest are
    /// hidden.
    /// </summary>
    void SetStar(int starCount)
    {
        int length = starts.Length;
        for (int i = 0; i < length; ++i)
        {
            starts[i].transform.localScale = Vector3.zero;
            if (i < starCount)
            {
                starts[i].transform.gameObject.SetActive(true);
                StartCoroutine(ShowStar(starts[i].transform, i * 0.5f));
            }
            else
            {
                starts[i].transform.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Waits for the delay, plays the star sound, then tweens the scale to 1 over 0.2 seconds.
    /// </summary>
    IEnumerator ShowStar(Transform starTsf, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        Singleton<SoundManager>.Instance.PlayAudio("Star");
        starTsf.DOScale(1, 0.2f);
    }

    /// <summary>
    /// Also switches off the separate result background object held by GameCtrl.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        Singleton<GameCtrl>.Instance.resultPanelBg.gameObject.SetActive(false);
    }

    public override void OnRealse()
    {
        base.OnRealse();
    }
}
