/*
 * Wraps the GDT ad SDK for interstitial, rewarded video and banner ads. Start copies the IDs from
 * SDKManager's data and then registers the app ID, so loads belong after Start. The interstitial
 * and rewarded loaded flags are static fields that the nested listener classes set on OnAdLoaded
 * and the show methods clear. The reward callback is static too, so a listener with no reference
 * to this object can still reach it. Banners are loaded and shown, and their native view is
 * attached to the activity through AndroidDemoUtils.
 */
using UnityEngine;
using Tencent.GDT;
using GoogleMobileAds.Common;
using UnityEngine.UI;

public class GdtSDK : Singleton<GdtSDK>
{
    /// <summary>
    /// Start overwrites these public fields through InitID, so values set on the component before
    /// then don't last.
    /// </summary>
    public string appid;//在配置文件中尝试获取
    public string bannerPosId;
    public string intersititialPosId;
    public string rewardVideoPosId;
    public string nativeExpressPosId;

    private static string TagForLog = "GDT_Unity";//打印日志的tag

    #region 状态变量

    //插屏广告是否已加载
    private static bool isInterAdLoaded = false;
    //激励视频
    private static bool isRewardVideoLoaded = false;

    #endregion

    //插屏对象
    private UnifiedInterstitialAd interAd;
    private RewardVideoAd rewardVideoAd;
    public delegate void RewardVideoCallBack();
    /// <summary>
    /// Written only by ShowRewardVideoAd and read by RewardVideoADListener.OnRewarded.
    /// </summary>
    private static RewardVideoCallBack rewardVideoCallBack;//激励视频真正的回调事件
  


    private UnifiedBannerAd banner;

    void Start()
    {
        // InitID must run first, because InitSDK passes appid to GDTSDKManager.Init.
        InitID();
        InitSDK();
    }

    void InitID()
    {
        appid = SDKManager.Instance.SdkData.gadAPPID;
        intersititialPosId = SDKManager.Instance.SdkData.gadInterteristalPosIDV2;
        rewardVideoPosId = SDKManager.Instance.SdkData.gadRewardVideoPosID;
        bannerPosId = SDKManager.Instance.SdkData.gadBannerPosIDV2;
        nativeExpressPosId = SDKManager.Instance.SdkData.gadNativeExpressPosId;
    }

    /// <summary>
    /// 初始化广点通SDK
    /// </summary>
    public void InitSDK()
    {
        //注册广点通appid
        GDTSDKManager.Init(appid);
    }

	#region  GDT Inter


	/// <summary>
	/// 插屏广告是否就绪
	/// </summary>
	public bool IsInterAdReady()
    {
        // Ready means an ad object exists and its listener has reported a load; the result is
        // logged both ways.
        if (interAd == null || !isInterAdLoaded)
        {
            Debug.unityLogger.Log(TagForLog, "InterAd Is Not Ready");
            return false;
        }
        Debug.unityLogger.Log(TagForLog, "InterAd Is Ready");
        return true;
    }
	/// <summary>
	/// 插屏广告
	/// </summary>
	/// <param name="videoMuted"></param>
	public void LoadInterAd(bool videoMuted = false)
    {
        // An ad that is already loaded is kept; otherwise any earlier ad object is replaced by a
        // new one and the flag reset, so the old request no longer counts.
        if (IsInterAdReady())
        {
            return;
        }
        Debug.unityLogger.Log(TagForLog, "Call LoadInterAd");
        isInterAdLoaded = false;
        interAd = new UnifiedInterstitialAd(intersititialPosId);
        // Each ad gets a new listener, whose OnAdLoaded sets the shared static flag.
        interAd.SetListener(new UnifiedInterstitialAdListener());
        interAd.SetVideoMuted(videoMuted);
        interAd.LoadAd();
    }

    public void ShowInterAd()
    {
        if (IsInterAdReady())
        {
            interAd.Show();
            isInterAdLoaded = false;//预防show的时候，不能是可以show的状态
            Debug.unityLogger.Log(TagForLog, "Call ShowInterAd");
        }
        else
        {
            // With nothing ready, the call only starts a load; the caller must call ShowInterAd
            // again after the load finishes.
            LoadInterAd();
        }
    }


    private class UnifiedInterstitialAdListener : IUnifiedInterstitialAdListener
    {
        public void OnAdClicked()
        {
            string log = "Inter OnAdClicked";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnAdClosed()
        {
            string log = "Inter OnAdClosed";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnAdExposured()
        {
            string log = "Inter OnAdExposured";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnAdLeaveApp()
        {
            string log = "Inter OnAdLeaveApp";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnAdLoaded()
        {
            // The only success path that makes IsInterAdReady true; OnError leaves the flag false.
            isInterAdLoaded = true;
            string log = "Inter OnAdLoaded";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnAdShown()
        {
            string log = "Inter OnAdShown";
            Debug.unityLogger.Log(TagForLog, log);
        }


        /// <summary>
        /// Logs only; isInterAdLoaded stays false, so the next ShowInterAd starts another load.
        /// </summary>
        public void OnError(AdError error)
        {
            string log = "Inter OnError:" + error.GetErrorMsg();
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnVideoCompleted()
        {
            string log = "Inter OnVideoCompleted";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnVideoDetailPageClosed()
        {
            string log = "Inter OnVideoDetailPageClosed";
            Debug.unityLogger.Log(TagForLog, log);

        }

        public void OnVideoDetailPageShown()
        {
            string log = "Inter OnVideoDetailPageShown";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnVideoError()
        {
            string log = "Inter OnVideoError";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnVideoInit()
        {
            string log = "Inter OnVideoInit";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnVideoLoading()
        {
            string log = "Inter OnVideoLoading";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnVideoPaused()
        {
            string log = "Inter OnVideoPaused";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnVideoStarted()
        {
            string log = "Inter OnVideoStarted";
            Debug.unityLogger.Log(TagForLog, log);
        }
    }

    #endregion


    #region RewardVideo

    /// <summary>
    /// Same test as IsInterAdReady, without logging.
    /// </summary>
    public bool IsRewardVideoReady()
    {
        if (rewardVideoAd == null || !isRewardVideoLoaded)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Unlike LoadInterAd, this always replaces the current ad, even a loaded one, and clears the
    /// flag until the new ad's listener reports a load.
    /// </summary>
    public void LoadReardVideoAd(bool videoMuted = false)
    {
        isRewardVideoLoaded = false;
        rewardVideoAd = new RewardVideoAd(rewardVideoPosId);
        rewardVideoAd.SetListener(new RewardVideoADListener());
        rewardVideoAd.SetVideoMuted(videoMuted);
        rewardVideoAd.LoadAd();
    }

    public void ShowRewardVideoAd(RewardVideoCallBack callback)
    {
        rewardVideoCallBack = null;//clear
        // With no ready ad, the callback stays null and no load starts; the caller must call
        // LoadReardVideoAd itself.
        if (IsRewardVideoReady())
        {
            rewardVideoCallBack = callback;
            rewardVideoAd.ShowAD();
            // Cleared after ShowAD, so the same ad is not reported ready again before a new load.
            isRewardVideoLoaded = false;
        }
    }

    private class RewardVideoADListener : IRewardVideoAdListener
    {
        public void OnAdClicked()
        {
            string log = "RewardVideo OnAdClicked";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnAdClosed()
        {
            string log = "RewardVideo OnAdClosed";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnAdExposured()
        {
            string log = "RewardVideo OnAdExposured";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnAdLoaded()
        {
            isRewardVideoLoaded = true;
            string log = "RewardVideo OnAdLoaded";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnAdShown()
        {
            string log = "RewardVideo OnAdShown";
            Debug.unityLogger.Log(TagForLog, log);
        }


        /// <summary>
        /// Logs only; isRewardVideoLoaded stays false, so IsRewardVideoReady keeps returning false
        /// until a later load succeeds.
        /// </summary>
        public void OnError(AdError error)
        {
            string log = "RewardVideo OnError";
            Debug.unityLogger.Log(TagForLog, log);
        }

        //实现激励视频回调给game层
        public void OnRewarded()
        {
            // Runs the callback stored by the latest successful ShowRewardVideoAd. Nothing clears
            // it here, so it stays until the next ShowRewardVideoAd call.
            if (rewardVideoCallBack != null)
            {
                rewardVideoCallBack();
            }
            string log = "RewardVideo OnRewarded";
            Debug.unityLogger.Log(TagForLog, log);

        }

        public void OnVideoCached()
        {
            string log = "RewardVideo OnVideoCached";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnVideoCompleted()
        {
            string log = "RewardVideo OnVideoCompleted";
            Debug.unityLogger.Log(TagForLog, log);
        }

    }

	#endregion

	#region  Banner
    /// <summary>
    /// Each call closes the previous banner before it creates a new one.
    /// </summary>
    public void LoadAndShowBanner()
    {
        CloseBannerAdView();
        //显示一个广告横幅。
        banner = new UnifiedBannerAd(bannerPosId, new AdSize(375, 60));
        banner.SetListener(new BannerAdListener());
        // The banner loads and shows itself, and its native view is attached to the activity right
        // away, before the load result arrives.
        banner.LoadAndShowAd();
        AndroidDemoUtils.ShowView(banner.GetAndroidNativeView());//广告展示的View

    }

    public void CloseBannerAdView()
    {
        // Does nothing before the first banner; otherwise the ad is closed and its native view is
        // taken off the activity.
        if (banner == null) return;
        banner.CloseAd();
        AndroidDemoUtils.RemoveAdView(banner.GetAndroidNativeView());
    }

    /// <summary>
    /// Only logs; no state in this class depends on banner events.
    /// </summary>
    private class BannerAdListener : IUnifiedBannerAdListener
    {
        public void OnAdClicked()
        {
            string log = "Banner OnAdClicked";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnAdClosed()
        {
            string log = "Banner OnAdClosed";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnAdExposured()
        {
            string log = "Banner OnAdExposured";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnAdLeaveApp()
        {
            string log = "Banner OnAdLeaveApp";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnAdLoaded()
        {
            string log = "Banner OnAdLoaded";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnDetailPageClosed()
        {
            string log = "Banner OnDetailPageClosed";
            Debug.unityLogger.Log(TagForLog, log);

        }

        public void OnDetailPageShown()
        {
            string log = "Banner OnDetailPageShown";
            Debug.unityLogger.Log(TagForLog, log);
        }

        public void OnError(AdError error)
        {
            string log = "Banner OnError";
            Debug.unityLogger.Log(TagForLog, log);

        }
    }

	#endregion
}
