/*
 * Central game controller: on Start it builds the fixed level list, restores saved progress, tips,
 * coins and fragments from PlayerPrefs, and shows the start panel. LoadLevel picks the controlled
 * role from the level's data, instantiates that level's prefab from Resources and places the role
 * at the level's start position. GameOver records the result and, after a short delay,
 * ShowResultPanel hides the level and role. Level ids are 1-based and map to levelDatas by id
 * minus one, so the list order must match the ids handed out while it is built. Counters are
 * written to PlayerPrefs as they change, and tip or coin changes are pushed through the event
 * manager.
 */
using System;
using System.Collections.Generic;
using PridaRio;
using UnityEngine;

public class GameCtrl : Singleton<GameCtrl>
{
    /// <summary>
    /// Saved highest unlocked level id; it is read with a default of 1, so a fresh install starts
    /// with level 1 open.
    /// </summary>
    private const string KEY_CUR_GAME_LEVEL = "CurGameLevel";
    /// <summary>
    /// Format keys take the level id, e.g. level 7 keeps its star under LEVEL_STAR_7 and its gift
    /// under LEVEL_GIFT_7.
    /// </summary>
    private const string KEY_LEVEL_STAR = "LEVEL_STAR_{0}";
    private const string KEY_LEVEL_GIFT = "LEVEL_GIFT_{0}";

    private const string KEY_TIP_COUNT = "GAME_TIP_COUNT";
    private const int DEFAUT_TIP_COUNT = 0;

    private const string KEY_COIN_COUNT = "GAME_COIN_COUNT";
    /// <summary>
    /// Starting coin balance, used only when no saved balance exists yet.
    /// </summary>
    private const int DEFAUT_COIN_COUNT = 20;

    /// <summary>
    /// 当前的碎片数量
    /// </summary>
    private const string KEY_FRAGMENT_COUNT = "KEY_FRAGMENT_COUNT";
    public const int FRAGMENT_COUNT = 3;
    /// <summary>
    /// Loaded from PlayerPrefs in InitFragmentCount and replaced as a whole by UpdateFramentCount.
    /// </summary>
    public int curFragmentCount;

    public EGameState gameState;

    /// <summary>
    /// Chapter id mapped to the number of levels in it, filled by CreateLevelData as each level is
    /// created; after InitLevelDatas, chapters 1, 2 and 3 each map to 30.
    /// </summary>
    public Dictionary<int, int> chapterLevelCountDic = new Dictionary<int, int>();

    private string curLevelPrefabName = string.Empty;

    /// <summary>
    /// Instance of the loaded level prefab, or null between ReleaseCurLevel and the next successful
    /// LoadLevel.
    /// </summary>
    public GameLevel curGameLevel;
    //果当前开启的最大等级
    private int curMaxLevelId;
    public int CurMaxLevelId { get { return curMaxLevelId; } }

    public GameObject uiBG;
    public ResultPanelBg resultPanelBg;

    public string CurLevelPrefabName { get { return curLevelPrefabName; } }

    public UnitHand unitHand;

    /// <summary>
    /// Seconds GameOver waits before ShowResultPanel, leaving time for the role's success or
    /// failure reaction.
    /// </summary>
    private float resultAnimationTime = 0.5f;                 //结果动画播放时间

    /// <summary>
    /// Id of the last level that LoadLevel got past its null and placeholder checks; ResetCurLevel
    /// reloads this id.
    /// </summary>
    private int curLevelId;
    public int CurLevelId { get { return curLevelId; } }

    private int curChapterId;
    public int CurChapterId { get { return curChapterId; } }

    private int tipCount;
    public int TipCount { get { return tipCount; } }

    private int coinCount;
    public int CoinCount { get { return coinCount; } }

    /// <summary>
    /// Cleared on every LoadLevel; otherwise it is set only from outside through the property.
    /// </summary>
    bool getGift;
    public bool GetGift { get { return getGift; } set { getGift = value; } }

    bool gameResult;
    public bool GameResult { get { return gameResult; } }
    
    /// <summary>
    /// Built once by InitLevelDatas; index i holds the level whose id is i + 1.
    /// </summary>
    List<LevelData> levelDatas = new List<LevelData>();
    public List<LevelData> LevelDatas { get { return levelDatas; } }

    List<ShopData> shopDatas = new List<ShopData>();
    public List<ShopData> ShopDatas { get { return shopDatas; } }

    //广告相关
    int notShowTimes = 3;
    int curNotShowTimes = 3;

    #region Role
    /// <summary>
    /// 控制儿子
    /// </summary>
    public UnitMovement sonUnit;
    public UnitAnimation sonAmimation;

    /// <summary>
    /// 控制儿子2
    /// </summary>
    public UnitMovement son2Unit;
    public UnitAnimation son2Amimation;

    /// <summary>
    /// 控制老爸
    /// </summary>
    public UnitMovement dadUnit;
    public UnitAnimation dadAmimation;

    /// <summary>
    /// 当前使用的Unit
    /// </summary>
    [HideInInspector]
    public UnitMovement curUnit;
    /// <summary>
    /// Animation object paired with curUnit, chosen together with it in SetCurUnit; LoadLevel
    /// shifts its local height per role.
    /// </summary>
    [HideInInspector]
    public UnitAnimation curUnitAnimation;
    #endregion

    #region UIPanel
    public StartUI startPanel;
    public LevelPanel levelPanel;
    public PlayPanel playPanel;
    public ResultUI resultPanel;
    public InfoPanel infoPanel;
    public TipUI tipPanel;
    public StoryUI storyUI;
    public HUDText hudText;
    #endregion

    #region FrameWork
    /// <summary>
    /// 开始类，调用一些重要的游戏初始化函数进行初的话
    /// </summary>
    void Start()
    {
        gameState = EGameState.Menu;
        // Init runs first so level data and saved counters are in place before any panel is shown.
        Init();

        ShowStartPanel();
    }
    void Awake()
    {
        // Awake runs before any Start, so GameCtrl.Instance is already set when other objects'
        // Start methods run.
        Singleton<GameCtrl>.Instance = this;
    }


    void Init()
    {
        Singleton<SoundManager>.Instance.PlayMusic("bgm1",true,0.8f);

        InitLevelDatas();

        InitShopDatas();
        InitMaxLevel();
        InitTipCount();
        InitCoinCount();
        InitFragmentCount();
    }

    private void InitShopDatas()
    {
        // Single shop entry: id 1, price 0, count 1, tied to the gift product id.
        shopDatas.Add(GetShopData(1, 0, 1, TDPConst.Item_Product_Gift));
    }

    private ShopData GetShopData(int id, int price, int count, string productID)
    {
        ShopData data = new ShopData();
        data.id = id;
        data.price = price;
        data.count = count;
        data.productID = productID;
        return data;
    }

    /// <summary>
    /// 初始化关卡数据
    /// </summary>
    private void InitLevelDatas()
    {
        // Clearing the list and restarting tempId at 1 makes the first created level id 1, so ids
        // line up with list index plus one.
        levelDatas.Clear();
        tempId = 1;

        string levelIdLines = string.Empty;
        // Builds lines of the form "i,i" for i from 1 to 30; the text only goes to the log.
        for (int i = 1; i <= 30; i++)
        { 
            levelIdLines += string.Format("{0},{0}\n",i);
        }
        Debug.Log(levelIdLines);

        // Each call is passed the current tempId, which CreateLevelData then increments, so ids
        // run 1, 2, 3 in the order of these calls; inserting or reordering a line renumbers every
        // later level and shifts which saved star and gift keys belong to it.
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_Guide1", ECtrlType.Son));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_Guide2", ECtrlType.Son));
        
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_BuyGift", ECtrlType.Dad));

        levelDatas.Add(CreateLevelData(tempId, 1, "Level_Courage", ECtrlType.Son));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_GoToSchool", ECtrlType.Son));

        levelDatas.Add(CreateLevelData(tempId, 1, "Level_PingPong", ECtrlType.Dad));


        levelDatas.Add(CreateLevelData(tempId, 1, "Level_SchoolOver", ECtrlType.Son));

        levelDatas.Add(CreateLevelData(tempId, 1, "Level_ColdToSchool", ECtrlType.Son));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_NotPass", ECtrlType.Son));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_HelpStudy", ECtrlType.Son));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_StudyUp", ECtrlType.Son));

        levelDatas.Add(CreateLevelData(tempId, 1, "Level_HardToStudy", ECtrlType.Son));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_NO1", ECtrlType.Son));

        levelDatas.Add(CreateLevelData(tempId, 1, "Level_HolidayMusic", ECtrlType.Son));

        levelDatas.Add(CreateLevelData(tempId, 1, "Level_Difference", ECtrlType.Son));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_MiddleSchool", ECtrlType.Son));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_MiddleSchoolLife", ECtrlType.Son));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_LikeGame", ECtrlType.Son));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_AllNight", ECtrlType.Son));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_Hit", ECtrlType.Dad));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_Replay", ECtrlType.Son));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_Thinking", ECtrlType.Son));

        levelDatas.Add(CreateLevelData(tempId, 1, "Level_StudyAgain", ECtrlType.Son));

        levelDatas.Add(CreateLevelData(tempId, 1, "Level_LaiOff", ECtrlType.Dad));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_LeaveToB", ECtrlType.Dad));

        levelDatas.Add(CreateLevelData(tempId, 1, "Level_Money", ECtrlType.Son));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_Test", ECtrlType.Son));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_680", ECtrlType.Son));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_Lie", ECtrlType.Son));
        levelDatas.Add(CreateLevelData(tempId, 1, "Level_Background", ECtrlType.Son));


        // Chapter 2 levels, ids 31 to 60.
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2CollegeLifeStart", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Uneasy", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Army1", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Math", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2NoSame", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Phone", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Busy", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Lazy", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Activity", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Computer", ECtrlType.Dad));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Computer2", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2SkipClass", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Money", ECtrlType.Dad));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Dialog", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C260", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Daily", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2DragUnit", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2PThink", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Phone2", ECtrlType.Dad));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Phone3", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Library", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Efficiency", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Library2", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2NoGame", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2U3D", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2PartTime", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Phone4", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2PartTime2", ECtrlType.Dad));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Clock", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 2, "Level_C2Select", ECtrlType.Son2));

        // Chapter 3 levels, ids 61 to 90.
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Door", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Teach", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Lease", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Resume", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Wait", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3NoWait", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Interview", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Offer", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Bus", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3DontLate", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Dialog", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Try", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Familiar", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Money", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Shopping", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3GoHome", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Home1", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3ToB", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Up", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3ExtraWork", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Press", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Ticket", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Home2", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Eat", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3ToB2", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3HomeWork", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3XXMax", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3SonTeach", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3Memory", ECtrlType.Son2));
        levelDatas.Add(CreateLevelData(tempId, 3, "Level_C3GoHome2", ECtrlType.Son2));

        string shareString = string.Empty;
        // Logs every level name followed by " = ", one per line.
        for(int i=0;i< levelDatas.Count;i++)
        {
            shareString = shareString+ levelDatas[i].levelName + " = \n";
        }
        Debug.Log(shareString);
        
        // Runs only when playing inside the Windows editor.
        if(Application.platform == RuntimePlatform.WindowsEditor)
        {
            GetEventID();
        }
    }

    /// <summary>
    /// Builds "id,name" lines for every level into a local string.
    /// </summary>
    void GetEventID()
    {
        string str = string.Empty;

        for (int i = 0; i < levelDatas.Count; i++)
        {
            str += string.Format("{0},{1}\n", levelDatas[i].id, levelDatas[i].levelName);
        }
    }

    /// <summary>
    /// Next level id to hand out; CreateLevelData increments it once per call, and InitLevelDatas
    /// resets it to 1.
    /// </summary>
    int tempId = 0;

    private LevelData CreateLevelData(int id, int chapterId, string levelName, ECtrlType ctrlType = ECtrlType.Son)
    {
        // Counts the level toward its chapter; the dictionary is not cleared here, so counts grow
        // with every call.
        if (chapterLevelCountDic.ContainsKey(chapterId))
        {
            chapterLevelCountDic[chapterId] += 1;
        }
        else
        {
            chapterLevelCountDic.Add(chapterId, 1);
        }

        LevelData data = new LevelData();
        data.id = id;
        data.chapterId = chapterId;
        // The level name doubles as the localization key for the level's tip text.
        data.tip = Singleton<Localization>.Instance.GetString(levelName);
        data.ctrlType = ctrlType;
        data.levelName = levelName;
        // Advances the shared counter even though the id came from the argument; InitLevelDatas
        // relies on this to pass the next id on its next call.
        tempId++;
        return (data);
    }




    /// <summary>
    /// 获取某一个关卡信息
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public LevelData GetLevelData(int index)
    {
        // The index is zero-based; an index at or past the end returns null, which LoadLevel
        // treats as running out of levels.
        if (levelDatas != null && index < levelDatas.Count)
        {
            return levelDatas[index];
        }
        return null;
    }

    public List<LevelData> GetLevelDatas(int chapterId)
    {
        List<LevelData> tempDatas = new List<LevelData>();
        int count = levelDatas.Count;
        // Keeps list order, so the result holds the chapter's levels in ascending id.
        for (int i = 0; i < count; i++)
        {
            if (levelDatas[i].chapterId == chapterId)
            {
                tempDatas.Add(levelDatas[i]);
            }
        }
        return tempDatas;
    }





    /// <summary>
    /// 获取章节对应得到的星级数量
    /// </summary>
    /// <param name="chapterId"></param>
    /// <returns></returns>
    public int GetChapterStar(int chapterId)
    {
        int star = 0;
        // This local list shadows the levelDatas field.
        List<LevelData> levelDatas = GetLevelDatas(chapterId);
        int count = levelDatas.Count;
        for (int i = 0; i < count; i++)
        {
            // Each level adds 0 or 1 because GetLevelStar clamps, so a chapter of 30 levels sums
            // to at most 30.
            star += GetLevelStar(levelDatas[i].id);
        }
        return star;
    }

    public int GetLevelStar(int levelId)
    {
        // A missing key reads as 0, and any stored value above 1 is reported as 1.
        int star = PlayerPrefs.GetInt(string.Format(KEY_LEVEL_STAR, levelId), 0);
        if (star > 1)
        {
            star = 1;
        }
        return star;
    }

    public void SetLevelStar(int levelId, int star)
    {
        // Compares against the clamped value, so once a level reads 1 only a higher star writes;
        // e.g. stored 0 and star 3 writes 3, which later reads back as 1, while a star of 0 or
        // less never writes.
        if (star > GetLevelStar(levelId))
        {
            PlayerPrefs.SetInt(string.Format(KEY_LEVEL_STAR, levelId), star);
        }
    }

    public int GetLevelGift(int levelId)
    {
        // Logs the key and stored value, then reads it again for the return; an unset gift reads
        // 0.
        Debug.Log("get level gift : " + string.Format(KEY_LEVEL_GIFT, levelId) + " : " + PlayerPrefs.GetInt(string.Format(KEY_LEVEL_GIFT, levelId), 0));
        return PlayerPrefs.GetInt(string.Format(KEY_LEVEL_GIFT, levelId), 0);
    }

    public void SetLevelGift(int levelId, int gift)
    {
        Debug.Log("set level gift ： " + string.Format(KEY_LEVEL_GIFT, levelId) + " gift :  " + gift);
        // Overwrites unconditionally, unlike SetLevelStar, which only raises the stored value.
        PlayerPrefs.SetInt(string.Format(KEY_LEVEL_GIFT, levelId), gift);
    }
    #endregion
    #region 碎片相关
    /// <summary>
    /// 初始化碎片数量
    /// </summary>
    void InitFragmentCount()
    {
        // Defaults to 0 when nothing has been saved.
        curFragmentCount = PlayerPrefs.GetInt(KEY_FRAGMENT_COUNT, 0);
    }

    /// <summary>
    /// 更新碎片数量
    /// </summary>
    public void UpdateFramentCount(int count)
    {
        // Sets an absolute value, not an increment, so callers pass the new total.
        curFragmentCount = count;
        PlayerPrefs.SetInt(KEY_FRAGMENT_COUNT, curFragmentCount);
    }
    #endregion

    #region 游戏数据存储
    /// <summary>
    /// 初始化数据
    /// </summary>
    void InitMaxLevel()
    {
        curMaxLevelId = PlayerPrefs.GetInt(KEY_CUR_GAME_LEVEL, 1);
    }

    void InitTipCount()
    {
        tipCount = PlayerPrefs.GetInt(KEY_TIP_COUNT, DEFAUT_TIP_COUNT);
    }

    public void UseTip()
    {
        // Decrements without a lower bound, so callers need to check TipCount first; the new value
        // is saved and the tip event is pushed for listeners to refresh.
        tipCount--;
        PlayerPrefs.SetInt(KEY_TIP_COUNT, tipCount);
        Singleton<EventManager>.Instance.PushEvent(UConst.Event_Update_Tip_Count);
    }

    public void AddTipCount(int addCount)
    {
        // Adds any amount, then saves and pushes the same tip event as UseTip.
        tipCount += addCount;
        PlayerPrefs.SetInt(KEY_TIP_COUNT, tipCount);
        Singleton<EventManager>.Instance.PushEvent(UConst.Event_Update_Tip_Count);
    }

    void InitCoinCount()
    {
        coinCount = PlayerPrefs.GetInt(KEY_COIN_COUNT, DEFAUT_COIN_COUNT);
    }

    public bool UseCoin(int count)
    {
        // With 20 coins, UseCoin(50) fails: nothing is spent or saved, and the localized
        // coin_noenough tip shows for 2 seconds; UseCoin(20) succeeds and leaves 0.
        if (coinCount >= count)
        {
            coinCount-=count;
            PlayerPrefs.SetInt(KEY_COIN_COUNT, coinCount);
            Singleton<EventManager>.Instance.PushEvent(UConst.Event_Update_Coin_Count);
            return true;
        }
        else
        {
            Singleton<UIManager>.Instance.GetPanel<MessageTipUI>(UConst.MessageTipUI_PrefabName).ShowTip(Singleton<Localization>.Instance.GetString("coin_noenough"), 2.00f);
            return false;
        }
    }

    public  void AddCoin(int count)
    {
        coinCount += count;
        PlayerPrefs.SetInt(KEY_COIN_COUNT, coinCount);
        // The localized add_coin_tip text is formatted with the amount just added.
        Singleton<UIManager>.Instance.GetPanel<MessageTipUI>(UConst.MessageTipUI_PrefabName).ShowTip(Singleton<Localization>.Instance.GetFormatString("add_coin_tip", count), 2.00f);
        Singleton<EventManager>.Instance.PushEvent(UConst.Event_Update_Coin_Count);
    }

    /// <summary>
    /// 设置当前开启的关卡
    /// </summary>
    public bool SetMaxLevel(int levelId, bool force = false)
    {
        // Force writes the id even when it is lower, as ResetGame does with 1, and still returns
        // false.
        if (force)
        {
            curMaxLevelId = levelId;
            PlayerPrefs.SetInt(KEY_CUR_GAME_LEVEL, curMaxLevelId);
            Singleton<UmengSDK>.Instance.PlayerLevel(curMaxLevelId);
            return false;
        }
        else
        {
            // Without force, only a higher id is stored; e.g. with max 5, id 3 returns false and
            // changes nothing, while id 6 stores 6, reports it and returns true.
            if (levelId > curMaxLevelId)
            {
                curMaxLevelId = levelId;
                PlayerPrefs.SetInt(KEY_CUR_GAME_LEVEL, curMaxLevelId);
                Singleton<UmengSDK>.Instance.PlayerLevel(curMaxLevelId);
                return true;
            }
        }
        return false;
    }
    #endregion

    #region 关卡操作
    public void LoadLevel(int levelId, LoadLevelCallBack callBack)
    {
        // The previous level's state is cleared before the lookup, so an invalid id still leaves
        // no level loaded.
        unitHand.HideAll();
        gameResult = false;
        getGift = false;
        ReleaseCurLevel();
        // Level ids are 1-based; id 91 is past the 90 built levels and yields null.
        LevelData data = GetLevelData(levelId - 1);
        if (data == null)
        {
            //游戏结束
            return;
        }
        // A level named Level_Templete is not loaded; a coming-soon tip shows instead and the
        // previous level stays released.
        if(data.levelName.Equals("Level_Templete"))
        {
            Singleton<UIManager>.Instance.GetPanel<MessageTipUI>(UConst.MessageTipUI_PrefabName).ShowTip(Singleton<Localization>.Instance.GetString("come_soon"), 2.00f);
            return;
        }

        curChapterId = data.chapterId;
        // Must come before curUnit is used below, since it selects which role object curUnit
        // refers to.
        SetCurUnit(data.ctrlType);
        
        GameObject levelObj = Resources.Load("LevelSP/" + data.levelName) as GameObject;
        // Resets the prefab asset's own local position so the instance is created at the origin.
        levelObj.transform.localPosition = Vector3.zero;
        curGameLevel = GameObject.Instantiate(levelObj).GetComponent<GameLevel>();
        curGameLevel.gameObject.SetActive(true);

        //初始化玩家的位置
        curUnit.gameObject.SetActive(true);
        // A level without a start transform puts the role at the world origin.
        curUnit.transform.position = curGameLevel.GetStartPos();

        // Raises the animation object by a role-specific height; Son2 keeps whatever offset it
        // already has.
        if (data.ctrlType == ECtrlType.Dad)
        {
            curUnitAnimation.transform.localPosition = new Vector3(0, 0.95f, 0);
        }
        else if (data.ctrlType == ECtrlType.Son)
        {
            curUnitAnimation.transform.localPosition = new Vector3(0, 0.7f, 0);
        }

        curUnit.CanControl = true;


        curLevelId = levelId;
        curLevelPrefabName = data.levelName;

        Singleton<UmengSDK>.Instance.StartLevel(curLevelId.ToString());


        // Control buttons are refreshed only when a callback is given; ResetCurLevel passes null,
        // so a reload keeps the buttons already shown.
        if (callBack != null)
        {
            callBack();
            playPanel.UpdateCtrlButton(curGameLevel);
        }

        Singleton<SDKManager>.Instance.LoadRewardVideo();
    }

    public void ResetCurLevel()
    {
        // Cancels a pending ShowResultPanel from GameOver so the result screen does not appear
        // over the reloaded level.
        CancelInvoke();
        LoadLevel(curLevelId, null);
        gameState = EGameState.Game;
        GameCtrl.Instance.playPanel.Show();
    }

    public void ReleaseCurLevel()
    {
        // Requires curUnit to have been set by an earlier LoadLevel.
        curUnit.gameObject.SetActive(false);
        // Detaching first keeps the role alive if it had been parented inside the level, since
        // destroying a GameObject destroys its children.
        curUnit.transform.parent = null;
        if (curGameLevel != null)
        {
            // Release lets the level clean up before its object is destroyed.
            curGameLevel.Release();
            GameObject.Destroy(curGameLevel.gameObject);
            curGameLevel = null;
        }
    }

    public delegate void LoadLevelCallBack();
    #endregion


    #region UI控制
    public void ShowStartPanel()
    {
        levelPanel.Hide();
        resultPanel.Hide();
        playPanel.Hide();

        startPanel.Show();
        gameState = EGameState.Menu;
    }

    public void ShowResultPanel()
    {
        // Passes the result recorded by GameOver.
        resultPanel.ShowResult(gameResult);
        levelPanel.Hide();
        playPanel.Hide();

        gameState = EGameState.GameOver;
        // Level and role are hidden rather than destroyed; the next LoadLevel or ResetCurLevel
        // releases the level.
        curGameLevel.gameObject.SetActive(false);
        resultPanelBg.gameObject.SetActive(true);
        curUnit.gameObject.SetActive(false);
    }

    public void ShowLevelPanel()
    {
        startPanel.Hide();
        resultPanel.Hide();
        playPanel.Hide();

        levelPanel.Show();
        gameState = EGameState.Menu;
    }

    public void ShowPlayPanel()
    {
        startPanel.Hide();
        levelPanel.Hide();
        resultPanel.Hide();
        storyUI.Hide();

        gameState = EGameState.Game;
        playPanel.Show();
    }

    public void ShowInfoPanel()
    {
        infoPanel.Show();
    }

    public void ShowUIBG(bool show, EUIAnimationState state, Vector3 maTongPos, Vector3 unitPos)
    {
        uiBG.gameObject.SetActive(show);
    }
    #endregion

    #region Game


    public void ResetGame()
    {
        // Forces the unlocked level back to 1 and zeroes every level's star; gifts, coins, tips
        // and fragments keep their saved values.
        SetMaxLevel(1, true);
        for (int i = 0; i < levelDatas.Count; i++)
        {
            PlayerPrefs.SetInt(string.Format(KEY_LEVEL_STAR, levelDatas[i].id), 0);
        }
    }
    /// <summary>
    /// 游戏结束
    /// </summary>
    /// <param name="result"></param>
    public void GameOver(bool result)
    {
        unitHand.HideAll();
        // Stored for ShowResultPanel, which reads it after the delay.
        gameResult = result;
        if (gameResult)
        {
            curUnit.Success();
            Singleton<UmengSDK>.Instance.FinishLevel(curLevelId.ToString());
        }
        else
        {
            curUnit.Failed();
            Singleton<UmengSDK>.Instance.FailLevel(curLevelId.ToString());
        }
        // Invoke finds the method by name, so this string has to match the method name
        // ShowResultPanel.
        Invoke("ShowResultPanel", resultAnimationTime);
    }
    #region Role
    /// <summary>
    /// 设置当前控制的角色
    /// </summary>
    /// <param name="ctrlType"></param>
    void SetCurUnit(ECtrlType ctrlType)
    {

        // All three roles are hidden here, and only LoadLevel reactivates the chosen one; a type
        // matching none of the branches leaves curUnit as it was.
        sonUnit.gameObject.SetActive(false);
        son2Unit.gameObject.SetActive(false);
        sonUnit.ShowFace(-1);
        son2Unit.ShowFace(-1);

        dadUnit.gameObject.SetActive(false);
        if (ctrlType == ECtrlType.Son)
        {
            curUnit = sonUnit;
            curUnitAnimation = sonAmimation;
        }
        else if (ctrlType == ECtrlType.Dad)
        {
            curUnitAnimation = dadAmimation;
            curUnit = dadUnit;
        }
        else if (ctrlType == ECtrlType.Son2)
        {
            curUnitAnimation = son2Amimation;
            curUnit = son2Unit;
        }
    }

    public void UnitJump()
    {
        // These forward to the current role and need a level to have been loaded first.
        curUnit.Jump();
    }

    public void UnitMove(float speed)
    {
        curUnit.Move(speed);
    }

    public void ShowUnitHand(int handType)
    {
        // Attaches the hand display to the current role's hand transform.
        unitHand.ShowHand(curUnit.handTsf, handType);
    }
    #endregion
    #endregion
}
