/// <summary>
/// Shared constants: the event names GameCtrl pushes when tip or coin counts change, coin amounts
/// for rewards and purchases, resource path prefixes, the prefab names given to UIManager.GetPanel
/// to find a panel, and reporting event names. Being const, each value is compiled into every
/// caller, so changing one requires rebuilding those callers.
/// </summary>
public class UConst
{
    public const string Event_Update_Tip_Count = "Event_Update_Tip_Count";
    public const string Event_Update_Coin_Count = "Event_Update_Coin_Count";

    public const int Daily_Add_Coin_Count = 10;

    public const int TipNeedCoinCount = 100;
    public const int AdsAddCoinCount = 25;

    public const int UseCoinGetTimeCount = 10;
    public const int UseCoinGetTimeCoinCount = 50;

    /// <summary>
    /// 按钮的点击声音
    /// </summary>
    public const string Sound_Button_Click = "";

    /// <summary>
    /// 按钮的错误声音
    /// </summary>
    public const string Sound_Button_Error = "";

    public const string TipDataImagePath = "UI/Art/AdsImage/";
    public const string SelviLinGameIconPath = "UI/Art/ICON/";


    public const string EnterGameNumber = "EnterGameNumber_u";

    //游戏内部APP-KEY
    public const string APP_ID = "";

    #region UI界面
    public const string AdsPanel_PrefabName = "AdsPanel";
    public const string MessageBoxUI_PrefabName = "MessageBoxUI";
    public const string MessageTipUI_PrefabName = "MessageTipUI";
    #endregion

    public const string Item_SelviLinGameItem = "SelviLinGameItem";


    public const string UM_Event_RewardVideo_UnityAds = "RewardVideo_UnityAds";

    public const string UM_Event_RewardVideo_Admob = "RewardVideo_Admob";
    public const string UM_Event_RewardVideo_GDT = "RewardVideo_GDT";
}
