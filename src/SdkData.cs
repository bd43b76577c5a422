/// <summary>
/// Serializable ad ids: five admob fields for AdmobSDK and five gad fields for GdtSDK, filled by
/// Scene.Build.
/// </summary>
[System.Serializable]
public class SdkData
{
    public string admobAndroidAppID;
    public string admobAndroidBannerID;
    public string admobAndroidInterstitialID;
    public string admobAndroidRewardVideoID;
    public string admobAndroidNatieID;

    public string gadAPPID;
    public string gadInterteristalPosIDV2;
    public string gadRewardVideoPosID;
    public string gadBannerPosIDV2;
    public string gadNativeExpressPosId;
}
