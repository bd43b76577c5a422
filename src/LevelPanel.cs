/*
 * Level selection screen that shows one chapter at a time as a grid of pooled LevelItem objects.
 * Show refreshes the chapter captions and star totals and opens the chapter that holds the highest
 * unlocked level. A delayed UpdateGuide then adds the first-level tutorial. Both the chapter
 * buttons and LevelItem's video unlock go through UpdateLevelItems, which reuses curLevelDatas, so
 * a chapter must be chosen before it runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using DG.Tweening;

public class LevelPanel : BasePanelUI
{
    public GameObject guideMask;
    public Button buttonMain;
    public Button buttonMore;

    public Transform gridTsf;
    public Text totalStarText;
    List<LevelData> curLevelDatas;
     int curChapterId = 1;
     /// <summary>
     /// The pool only grows; entries beyond the current chapter's level count are kept but switched
     /// off.
     /// </summary>
     List<LevelItem> levelItems = new List<LevelItem>();
    
    
    public Sprite chapterSelectSprite;
    public Sprite chapterNormalSprite;
    public Button chapter1Btn;
    public Text chapter1Text;
    public Image chapter1SelectImage;

    public Button chapter2Btn;
    public Text chapter2Text;
    public Image chapter2SelectImage;

    public Button chapter3Btn;
    public Text chapter3Text;
    public Image chapter3SelectImage;

    /// <summary>
    /// Background positions passed to ShowUIBG when this panel opens.
    /// </summary>
    Vector3 toiletPos = new Vector3(5.08f, -2.1f, 0);

    Vector3 unitPos = new Vector3(2.56f, -3.11f, 0);

    public override void Init()
    {
        base.Init();
        rootRect.gameObject.SetActive(false);

        // The prefab is loaded from Resources only when none is assigned, and this happens before
        // any item is created.
        if (null == levelItemPrefab)
        {
            levelItemPrefab = Resources.Load("UI/LevelItem") as GameObject;
        }
    }

    public override void BtnEvent()
    {
        base.BtnEvent();
        buttonMain.onClick.AddListener(delegate ()
        {
            Singleton<SoundManager>.Instance.PlayAudio("button");
            Debug.LogError("LevelPanel buttonMain press");
            Singleton<GameCtrl>.Instance.ShowStartPanel();
        });

        buttonMore.gameObject.SetActive(false);
        buttonMore.onClick.AddListener(delegate ()
        {
            Singleton<SoundManager>.Instance.PlayAudio("button");
            Util.MoreGame();

        });

        chapter1Btn.onClick.AddListener(delegate ()
        {
            UpdateChapterLevelItems(1);

        });
        chapter2Btn.onClick.AddListener(delegate ()
        {
            UpdateChapterLevelItems(2);

        });
        chapter3Btn.onClick.AddListener(delegate ()
        {
            UpdateChapterLevelItems(3);

        });
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void Show()
    {
        guideMask.SetActive(false);
        Singleton<GameCtrl>.Instance.ShowUIBG(true, EUIAnimationState.Down, toiletPos, unitPos);
        UpdateChapterBtnTextAndTotalStar();
        // Looks up the level at the current max id, using the same id - 1 indexing as LevelItem,
        // and opens that level's chapter; when no data exists, chapter 3 is shown instead.
        int curLevelId = Singleton<GameCtrl>.Instance.CurMaxLevelId - 1;
        LevelData levelData = Singleton<GameCtrl>.Instance.GetLevelData(curLevelId);
        if (levelData != null)
        {
           UpdateChapterLevelItems(levelData.chapterId);
        }
        else
        {
            Debug.Log("max level level data is null");

            UpdateChapterLevelItems(3);
        }
        base.Show();
        // UpdateGuide runs 0.1 seconds later through Invoke, after base.Show has displayed the
        // panel.
        Invoke("UpdateGuide", 0.1f);
    }

    /// <summary>
    /// Hides every pooled item, then activates and Inits one item per entry in curLevelDatas,
    /// creating items as needed. With 10 pooled items and an 8-level chapter, items 8 and 9 stay
    /// hidden; a 12-level chapter adds two new items.
    /// </summary>
    public void UpdateLevelItems()
    {
        int levelCount = curLevelDatas.Count;
        int itemCount = levelItems.Count;
        for (int j = 0; j < itemCount; ++j)
        {
            levelItems[j].gameObject.SetActive(false);
        }
        for (int i = 0; i < levelCount; ++i)
        {
            if (i >= itemCount)
            {
                levelItems.Add(CreateLevelItem());
            }
            levelItems[i].gameObject.SetActive(true);

            levelItems[i].Init(curLevelDatas[i].id);
        }
    }

    void UpdateGuide()
    {
        // Reads items 0 and 1, so the chapter on screen needs at least two levels while only level
        // 1 is unlocked.
        if (Singleton<GameCtrl>.Instance.CurMaxLevelId == 1)
        {
            guideMask.SetActive(true);
            levelItems[0].SetGuide();
            levelItems[1].SetGuide();
        }
    }

    void UpdateChapterLevelItems(int chapterId)
    {
        curChapterId = chapterId;
        curLevelDatas = Singleton<GameCtrl>.Instance.GetLevelDatas(chapterId);
        UpdateLevelItems();
        UpdateChapterSelectImage();
    }

    /// <summary>
    /// Exactly one chapter tab gets the select sprite; an id outside 1 to 3 leaves all three tabs
    /// with the normal sprite.
    /// </summary>
    void UpdateChapterSelectImage()
    {
        if (curChapterId == 1)
        {
            chapter1SelectImage.sprite = chapterSelectSprite;
        }
        else
        {
            chapter1SelectImage.sprite = chapterNormalSprite;
        }
        if (curChapterId == 2)
        {
            chapter2SelectImage.sprite = chapterSelectSprite;
        }
        else
        {
            chapter2SelectImage.sprite = chapterNormalSprite;
        }
        if (curChapterId == 3)
        {
            chapter3SelectImage.sprite = chapterSelectSprite;
        }
        else
        {
            chapter3SelectImage.sprite = chapterNormalSprite;
        }
    }

    /// <summary>
    /// 更新章节btn text 和总关卡星星数
    /// </summary>
    void UpdateChapterBtnTextAndTotalStar()
    {
        // Each caption pairs a chapter's stars with chapterLevelCountDic for keys 1 to 3. The
        // total caption compares the summed stars with the count of all LevelDatas, which fits the
        // one star per cleared level that ResultUI awards.
        int chapter1Star = Singleton<GameCtrl>.Instance.GetChapterStar(1);
        int chapter2Star = Singleton<GameCtrl>.Instance.GetChapterStar(2);
        int chapter3Star = Singleton<GameCtrl>.Instance.GetChapterStar(3);
        chapter1Text.text = string.Format("章节1<size=25>({0}/{1})</size>", chapter1Star, Singleton<GameCtrl>.Instance.chapterLevelCountDic[1]);
        chapter2Text.text = string.Format("章节2<size=25>({0}/{1})</size>", chapter2Star, Singleton<GameCtrl>.Instance.chapterLevelCountDic[2]);
       chapter3Text.text = string.Format("章节3<size=25>({0}/{1})</size>", chapter3Star, Singleton<GameCtrl>.Instance.chapterLevelCountDic[3]);
        totalStarText.text = string.Format("({0}/{1})", chapter1Star + chapter2Star + chapter3Star, Singleton<GameCtrl>.Instance.LevelDatas.Count);
    }

    GameObject levelItemPrefab;

    /// <summary>
    /// Setting transform.parent keeps the world scale, so the local scale is reset to one to fit
    /// the grid.
    /// </summary>
    LevelItem CreateLevelItem()
    {
        GameObject levelItemObj = Object.Instantiate(levelItemPrefab);
        levelItemObj.transform.parent = gridTsf;
        levelItemObj.transform.localScale = Vector3.one;
        levelItemObj.SetActive(true);
        return levelItemObj.GetComponent<LevelItem>();
    }
}
