/*
 * Story panel that pages through the pages of chapter 1, 2 or 3. Show(chapterId) picks that
 * chapter's page array, sets curPage to -1 and calls NextPage, which shows the first page at once
 * and for later pages fades maskImage in over a second before MaskShowFinish swaps the page and
 * fades the mask out. MaskShowFinish also sets the buttons: Next while pages remain, the
 * next-chapter button on the last page of chapters 1 and 2, and home, rate and walkthrough on the
 * last page of chapter 3. BtnEvent adds the button listeners each time it runs.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class StoryUI : BasePanelUI
{
    public GameObject chapter1Root;
    public GameObject chapter2Root;
    public GameObject chapter3Root;
    public Transform[] pageTSFs;
    public Transform[] pageTSFsC2;
    public Transform[] pageTSFsC3;
    /// <summary>
    /// Page array of the chapter being shown; null until Show receives 1, 2 or 3, and kept
    /// unchanged for any other id.
    /// </summary>
    private Transform[] curTsfs;
    /// <summary>
    /// Index of the shown page in curTsfs; -1 means no page yet, which NextPage reads to skip the
    /// fade for the first page.
    /// </summary>
    private int curPage;
    private int nextPage;
    public Button nextButton;
    public Button homeButton;
    public Button rateButton;
    public Button walkthroughButton;
    public Button nextChapterButton;
    public Image maskImage;
    private int curChapterId;

    public override void Init()
    {
        base.Init();
    }

    public override void BtnEvent()
    {
        base.BtnEvent();
        nextButton.onClick.AddListener(() =>
        {
            Singleton<SoundManager>.Instance.PlayAudio("button", false, 1.0f);
            NextPage();
        });
        homeButton.onClick.AddListener(() =>
        {
            Singleton<SoundManager>.Instance.PlayAudio("button", false, 1.0f);
            Singleton<GameCtrl>.Instance.ShowStartPanel();
            Hide();
        });
        rateButton.onClick.AddListener(() =>
        {
            Singleton<SoundManager>.Instance.PlayAudio("button", false, 1.0f);
            // The Instant and GooglePlay channel types open the store page via
            // OpenCurGameOnMarket; all other channels go through HYKBManager.
            if (Singleton<Main>.Instance.channelType != EChannelType.Instant && Singleton<Main>.Instance.channelType != EChannelType.GooglePlay)
            {
                Singleton<HYKBManager>.Instance.OpenOnHYKBApp(Singleton<HYKBManager>.Instance.GetHYKBGameId(Singleton<Main>.Instance.gameType));
            }
            else
            {
                Singleton<Main>.Instance.OpenCurGameOnMarket();
            }
        });
        walkthroughButton.onClick.AddListener(() =>
        {
            Singleton<SoundManager>.Instance.PlayAudio("button", false, 1.0f);
            Application.OpenURL("https://bbs.3839.com/forum-12635.htm");
        });
        nextChapterButton.onClick.AddListener(() =>
        {
            Singleton<SoundManager>.Instance.PlayAudio("button", false, 1.0f);
            // Loads the level after the current one; the callback resets replayCount to 0 before
            // showing the play panel.
            Singleton<GameCtrl>.Instance.LoadLevel(Singleton<GameCtrl>.Instance.CurLevelId + 1, () => {
                Singleton<GameCtrl>.Instance.playPanel.replayCount = 0;
                Singleton<GameCtrl>.Instance.ShowPlayPanel();
            });
        });
    }

    public void Show(int chapterId)
    {

        Debug.Log("当前章节：" + chapterId);
        curChapterId = chapterId;
        if (curChapterId == 1)
        {
            curTsfs = pageTSFs;
        }
        else if (curChapterId == 2)
        {
            curTsfs = pageTSFsC2;
        }
        else if (curChapterId == 3)
        {
            curTsfs = pageTSFsC3;
        }

        Show();

        // Reset after Show() and before NextPage, so the first page of each visit appears without
        // a mask fade-in.
        curPage = -1;

        NextPage();
    }

    private void ShowPage(int pageIndex)
    {
        // Hides every page first so at most one is active; an index past the end leaves all pages
        // hidden.
        HideAll();
        if (pageIndex < curTsfs.Length)
        {
            curTsfs[pageIndex].gameObject.SetActive(true);
        }
    }

    private void HideAll()
    {
        // Activates only the current chapter's root, so an id outside 1 to 3 hides all three.
        chapter1Root.SetActive(1 == curChapterId);
        chapter2Root.SetActive(2 == curChapterId);
        chapter3Root.SetActive(3 == curChapterId);
        if (curTsfs != null)
        {
            for (int i = 0, l = curTsfs.Length; i < l; i++)
            {
                curTsfs[i].gameObject.SetActive(false);
            }
        }
    }

    private void NextPage()
    {
        // Later pages fade the mask to opaque over one second and swap the page under it in the
        // callback.
        if (curPage != -1)
        {
            maskImage.gameObject.SetActive(true);
            maskImage.DOFade(1.0f, 1.0f).OnComplete(MaskShowFinish);
        }
        else
        {
            MaskShowFinish();
        }
    }

    private void MaskShowFinish()
    {
        // Advances only while a page remains, so with 4 pages calls move curPage from -1 to 0, 1,
        // 2, 3 and then keep it at 3.
        if ((curPage + 1) < curTsfs.Length)
        {
            curPage++;
            ShowPage(curPage);
        }

        // True once the last page is shown, e.g. curPage 3 of 4 pages; an empty array also lands
        // here, since -1 + 1 is 0.
        if ((curPage + 1) == curTsfs.Length)
        {
            if(3 == curChapterId)
            {
                nextButton.gameObject.SetActive(false);
                homeButton.gameObject.SetActive(true);
                rateButton.gameObject.SetActive(true);
                walkthroughButton.gameObject.SetActive(true);
                nextChapterButton.gameObject.SetActive(false);
            }
            else if(curChapterId <= 2)
            {
                nextButton.gameObject.SetActive(false);
                homeButton.gameObject.SetActive(false);
                rateButton.gameObject.SetActive(false);
                walkthroughButton.gameObject.SetActive(false);
                nextChapterButton.gameObject.SetActive(true);
            }
            
        }
        else
        {
            nextButton.gameObject.SetActive(true);
            homeButton.gameObject.SetActive(false);
            rateButton.gameObject.SetActive(false);
            walkthroughButton.gameObject.SetActive(false);
            nextChapterButton.gameObject.SetActive(false);
        }
       
        // Runs for the first page too, fading a mask that may already be hidden and then
        // deactivating it.
        maskImage.DOFade(0.0f, 1.0f).OnComplete(() =>
        {
            maskImage.gameObject.SetActive(false);
        });
    }
}
