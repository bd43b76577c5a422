/// <summary>
/// Routes reward-video loading and showing to AdmobSDK when the channel is GooglePlay and to GdtSDK
/// otherwise; the show call passes a lambda that runs callback when the chosen service reports
/// back.
/// </summary>
public class SDKManager : Singleton<SDKManager>
{
    public bool AdmobTest;
    public SdkData SdkData;

    public void LoadRewardVideo()
    {
        if (Singleton<Main>.Instance.channelType == EChannelType.GooglePlay)
        {
            AdmobSDK.Instance.LoadRewardVideo();
        }
        else
        {
            GdtSDK.Instance.LoadReardVideoAd();
        }
    }

    public void ShowRewardVideo(System.Action callback)
    {
        if (Singleton<Main>.Instance.channelType == EChannelType.GooglePlay)
        {
            AdmobSDK.Instance.ShowRewardVideo(() => callback());
        }
        else
        {
            GdtSDK.Instance.ShowRewardVideoAd(() => callback());
        }
    }
}
