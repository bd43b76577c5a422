/*
 * Drives one button in the level grid. Init uses GameCtrl's highest unlocked level to mark the
 * level as open with stars, as the single next level that a reward video can unlock, or as locked.
 * The click listener added in Start reads the isOpen and isVideo flags that Init leaves behind, so
 * Init must run before a click can work. A watched video raises the max level and has the
 * LevelPanel re-Init every item. SetGuide adds tutorial arrows while only level 1 is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class LevelItem : MonoBehaviour
{
    public int levelId;
    public Button button;
    public Transform starRoot;
    public Text levelText;
    public GameObject[] stars;
    public GameObject lockObj;
    int star = 0;
    bool isOpen=false;

    //video open
    public GameObject videoObj;
    public GameObject guideMask;
    public GameObject guideArrowLevel1;
    public GameObject guideArrowLevel2;
    /// <summary>
    /// Set by Init only for the level right after the highest unlocked one; it switches the click
    /// from loading the level to playing a reward video.
    /// </summary>
    bool isVideo = false;
    // Use this for initialization
    void Start()
    {
        BtnEvent();
    }

    void BtnEvent()
    {
        button.onClick.AddListener(delegate ()
        {
            // Level data is read with levelId - 1, so level 1 reads entry 0; with no data the
            // click does nothing, not even the button sound.
            LevelData levelData=Singleton<GameCtrl>.Instance.GetLevelData(levelId - 1);
            if (levelData == null)
            {
                return;
            }
            else
            {
                // Entries named as the template get a coming-soon tip, and no level is loaded.
                if (levelData.levelName.Equals("Level_Templete"))
                {
                    Singleton<UIManager>.Instance.GetPanel<MessageTipUI>(UConst.MessageTipUI_PrefabName).ShowTip(Singleton<Localization>.Instance.GetString("come_soon"), 2);

                    return;
                }
            }
            Singleton<SoundManager>.Instance.PlayAudio("button");

            if (isVideo)
            {
                // The unlock runs in the reward callback. The max level becomes this level and
                // every item is re-Init'ed, so this item turns open and the one after it shows the
                // video badge. Then the panel's guide mask is hidden.
                Singleton<SDKManager>.Instance.ShowRewardVideo(delegate ()
                {
                    Singleton<GameCtrl>.Instance.SetMaxLevel(levelId, true);
                    Singleton<GameCtrl>.Instance.levelPanel.UpdateLevelItems();
                    Singleton<GameCtrl>.Instance.levelPanel.guideMask.SetActive(false);
                });
                
                
            }
            else
            {
                if (!isOpen) return;

                Singleton<GameCtrl>.Instance.LoadLevel(levelId, delegate ()
                {
                    Singleton<GameCtrl>.Instance.ShowPlayPanel();
                });
            }
        });
    }
    int tempLevelId=1;
    void GetScreenShotLevel()
    {
        Singleton<GameCtrl>.Instance.LoadLevel(tempLevelId, delegate ()
        {
            Singleton<GameCtrl>.Instance.ShowPlayPanel();
        });
        if (tempLevelId < 60)
        {
            tempLevelId++;
            Invoke("GetScreenShotLevel", 2);
        }
    }


    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Guide and video visuals are reset first because pooled items are re-Init'ed for other
    /// levels. With CurMaxLevelId 5, ids 1 to 5 are open, id 6 shows its number and the video
    /// badge, and id 7 and up show the lock with no text. Returns the star count, which is 0 when
    /// the level is not open.
    /// </summary>
    public int Init(int id)
    {
        levelId = id;
        guideArrowLevel1.SetActive(false);
        guideArrowLevel2.SetActive(false);
        guideMask.SetActive(false);
        star = 0;
        videoObj.SetActive(false);
        isVideo = false;
        if (levelId <= Singleton<GameCtrl>.Instance.CurMaxLevelId)
        {
            star = Singleton<GameCtrl>.Instance.GetLevelStar(levelId);
            levelText.text = levelId.ToString();
            starRoot.gameObject.SetActive(true);
            lockObj.SetActive(false);
            isOpen = true;
            // The three star slots fill left to right, so stars needs at least three entries; with
            // star 2, slots 0 and 1 are on and slot 2 is off.
            for(int i = 0; i < 3; ++i)
            {
                if (i < star)
                {
                    stars[i].SetActive(true);
                }
                else
                {
                    stars[i].SetActive(false);
                }
            }
        }
        else
        {
            starRoot.gameObject.SetActive(false);
            lockObj.SetActive(true);
            levelText.text = "";
            isOpen = false;
            if (levelId - 1 == Singleton<GameCtrl>.Instance.CurMaxLevelId)
            {
                levelText.text = levelId.ToString();
                videoObj.SetActive(true);
                isVideo = true;
                lockObj.SetActive(false);
            }
        }

        return star;
    }

    /// <summary>
    /// Shows the tutorial only while CurMaxLevelId is 1 and this item is level 1 or 2; in every
    /// other case the mask and both arrows are hidden. The mask and the arrow are moved into the
    /// panel hierarchy and placed last so they draw over the grid.
    /// </summary>
    public void SetGuide()
    {
        if(Singleton<GameCtrl>.Instance.CurMaxLevelId== 1)
        {
            //show Guide
            if (levelId == 1 || levelId == 2)
            {
                guideMask.SetActive(true);
                guideMask.transform.parent= Singleton<GameCtrl>.Instance.levelPanel.gridTsf.parent.parent;
                if(levelId == 1)
                {
                    guideArrowLevel1.SetActive(true);
                    guideArrowLevel2.SetActive(false);
                    guideArrowLevel1.transform.parent = Singleton<GameCtrl>.Instance.levelPanel.rootRect;
                    guideArrowLevel1.transform.SetAsLastSibling();
                }
                else if(levelId == 2)
                {
                    guideArrowLevel1.SetActive(false);
                    guideArrowLevel2.SetActive(true);
                    guideArrowLevel2.transform.parent = Singleton<GameCtrl>.Instance.levelPanel.rootRect;
                    guideArrowLevel2.transform.SetAsLastSibling();
                }
               return;
            }
        }
        guideArrowLevel1.SetActive(false);
        guideArrowLevel2.SetActive(false);
        guideMask.SetActive(false);
    }
}
