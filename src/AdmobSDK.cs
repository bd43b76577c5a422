/*
 * Wraps Google Mobile Ads in a singleton that lives across scenes. Start reads the ad unit IDs
 * from SDKManager's data, or fixed test IDs when the test flag is on, then sets a request
 * configuration and initializes the SDK. Banner, interstitial and rewarded ads each keep one live
 * ad object. Interstitial and rewarded ads also keep a loaded flag, which the SDK's OnAdLoaded
 * event sets and the show method clears, so callers load first and show later. The callback passed
 * to ShowRewardVideo is stored and run from OnUserEarnedReward, and CreateAdRequest builds every
 * request.
 */
using GoogleMobileAds.Api;
using System.Collections.Generic;
using GoogleMobileAds.Common;
using UnityEngine;

public class AdmobSDK : Singleton<AdmobSDK>{

    #region Admob
    /// <summary>
    /// Parameterless callback type that a caller hands to ShowRewardVideo; it runs when the SDK
    /// reports that the user earned the reward.
    /// </summary>
    public delegate void RewardVideoCallBack();
    /// <summary>
    /// Set by InitAdmob from its argument; when true, InitAdmobID replaces the banner,
    /// interstitial, reward and native unit IDs, but appID keeps the value read from the data.
    /// </summary>
    bool admobTest = false;
    #endregion

    private BannerView bannerView;
    private InterstitialAd interstitialAd;
    private RewardedAd rewardedAd;
    /// <summary>
    /// Holds the callback for the rewarded ad being shown. ShowRewardVideo sets it to null on every
    /// call, so a reward only reaches the caller of the latest successful show.
    /// </summary>
    public RewardVideoCallBack rewardVideoCallBack;

    /// <summary>
    /// True from the interstitial's OnAdLoaded event until the next successful ShowInterAd; while
    /// it is true, LoadInterAd keeps the waiting ad instead of requesting another.
    /// </summary>
    private bool isInterAdLoad = false;
    /// <summary>
    /// Cleared each time LoadRewardVideo creates a new ad and each time one is shown; only the ad's
    /// OnAdLoaded handler sets it.
    /// </summary>
    private bool isRewardADLoad = false;

    private string appID;
    private string bannerID;
    private string interstitialID;
    private string rewardVideoID;
    private string nativeID;

    void Awake()
    {
        // Keeps the object across scene loads, so the loaded ads and their flags are not lost when
        // scenes change.
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start()
    {
        // The ID fields stay null until InitAdmob runs here, so load calls made before Start would
        // build ads without unit IDs.
        InitAdmob(SDKManager.Instance.AdmobTest);
    }


    /// <summary>
    /// Always reads the Android ID set from the data, whatever the running platform is.
    /// </summary>
    private void InitAdmobID()
    {
        appID = SDKManager.Instance.SdkData.admobAndroidAppID;
        bannerID = SDKManager.Instance.SdkData.admobAndroidBannerID;
        interstitialID = SDKManager.Instance.SdkData.admobAndroidInterstitialID;
        rewardVideoID = SDKManager.Instance.SdkData.admobAndroidRewardVideoID;
        nativeID = SDKManager.Instance.SdkData.admobAndroidNatieID;

        if (admobTest)
        {
            bannerID = "ca-app-pub-3940256099942544/6300978111";
            interstitialID = "ca-app-pub-3940256099942544/1033173712";
            rewardVideoID = "ca-app-pub-3940256099942544/5224354917";
            nativeID = "ca-app-pub-3940256099942544/2247696110";
        }
    }

	#region Admob Method

	public void InitAdmob(bool isTest)
    {
        // Stored before InitAdmobID is called, because that method reads the flag to choose
        // between real and test IDs.
        admobTest = isTest;
        Debug.Log("start unity admob-------------");
        InitAdmobID();
        MobileAds.SetiOSAppPauseOnBackground(true);

        // Add some test device IDs.
        List<string> deviceIds = new List<string>() { AdRequest.TestDeviceSimulator };
        deviceIds.Add("");

        // Applies to every later request; child-directed treatment is left unspecified here, while
        // CreateAdRequest also tags each request itself.
        RequestConfiguration requestConfiguration = new RequestConfiguration.Builder()
            .SetTagForChildDirectedTreatment(TagForChildDirectedTreatment.Unspecified)
            .SetTestDeviceIds(deviceIds)
            .build();
        MobileAds.SetRequestConfiguration(requestConfiguration);

        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(HandleInitCompleteAction);
    }

    /// <summary>
    /// Completion is only logged, and the load methods do not wait for it.
    /// </summary>
    private void HandleInitCompleteAction(InitializationStatus initstatus)
    {
        // Callbacks from GoogleMobileAds are not guaranteed to be called on
        // main thread.
        // MobileAdsEventExecutor schedules these calls on
        // the next Update() loop.
        MobileAdsEventExecutor.ExecuteInUpdate(() =>
        {
            Debug.Log("Initialization complete");
        });
    }
    #endregion

    #region banner ad

    public void LoadAndShowBanner(AdSize size, AdPosition pos)
    {
        // Only one banner is kept: the old view is destroyed before the new one replaces it, so
        // repeated calls don't stack banners.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }

        bannerView = new BannerView(bannerID, size, pos);
        // The banner is shown only after its load succeeds; a failed load only logs, so the banner
        // never appears.
        this.bannerView.OnAdLoaded += (sender, args) =>
        {
            Debug.Log("on banner ad loaded");
            this.ShowBanner();
        };
        this.bannerView.OnAdFailedToLoad += (sender, args) =>
        {
            Debug.Log("on banner ad failed loaded");
        };

        this.bannerView.OnAdOpening += (sender, args) =>
        {
            Debug.Log("on banner ad opening");
        };
        this.bannerView.OnAdClosed += (sender, args) =>
        {
            Debug.Log("on banner ad closed");
        };
        this.bannerView.OnAdLeavingApplication += (sender, args) =>
        {
            Debug.Log("on banner ad leaving app");
        };
        // Create an ad request.
        AdRequest request = CreateAdRequest();
        // Load the banner with the request.
        bannerView.LoadAd(request);
    }

    private void ShowBanner()
    {
        if (bannerView != null)
        {
            bannerView.Show();
        }
    }
    /// <summary>
    /// Destroys the view rather than hiding it, so a banner appears again only after another
    /// LoadAndShowBanner call.
    /// </summary>
    public void HideBanner()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
    }

    #endregion
    #region Inter

    /// <summary>
    /// 广告类型: Interstitial(插屏广告)
    /// </summary>
    public void LoadInterAd()
    {
        Debug.Log("Requesting Interstitial Ad.");
        // Returns early while a loaded ad is waiting, so repeated calls don't throw it away; an ad
        // that has not finished loading (flag still false) is destroyed and requested again.
        if (interstitialAd != null && isInterAdLoad)
        {
            return;
        }

        if (interstitialAd != null)
        {
            interstitialAd.Destroy();
        }

        // Initialize an InterstitialAd.
        interstitialAd = new InterstitialAd(interstitialID);

        this.interstitialAd.OnAdLoaded += (sender, args) =>
        {
            // Only place where the flag becomes true; a failed load leaves it false, so the next
            // ShowInterAd starts a new load.
            isInterAdLoad = true;
            Debug.Log("on inter OnAdLoaded");

        };
        this.interstitialAd.OnAdFailedToLoad += (sender, args) =>
        {
            Debug.Log("on inter OnAdFailedToLoad");
        };
        this.interstitialAd.OnAdOpening += (sender, args) =>
        {
            Debug.Log("on inter OnAdOpening");
        };
        this.interstitialAd.OnAdClosed += (sender, args) =>
        {
            Debug.Log("on inter OnAdClosed");
        };
        this.interstitialAd.OnAdLeavingApplication += (sender, args) =>
        {
            Debug.Log("on inter OnAdLeavingApplication");
        };

        // Create an ad request.
        AdRequest request = CreateAdRequest();
        // Load the interstitial with the request.
        this.interstitialAd.LoadAd(request);
    }

    public void ShowInterAd()
    {
        // The flag is cleared before Show so a second call can't show the same ad again; the next
        // ad needs its own LoadInterAd.
        if (interstitialAd != null && isInterAdLoad)
        {
            isInterAdLoad = false;
            interstitialAd.Show();
        }
        else
        {
            // With nothing ready, the call only starts a load and shows nothing now; the caller
            // must call ShowInterAd again once the ad has loaded.
            LoadInterAd();
        }
    }

    public bool IsInterAdReady()
    {
        return interstitialAd != null && isInterAdLoad;
    }
    #endregion


    #region RewardVideo

    public void LoadRewardVideo()
    {
        Debug.Log("Requesting Rewarded Ad.");
        // Unlike LoadInterAd, this always creates a new ad, even when one is already loaded, and
        // the flag stays false until the new ad's OnAdLoaded fires.
        rewardedAd = new RewardedAd(rewardVideoID);
        isRewardADLoad = false;

        this.rewardedAd.OnAdLoaded += (sender, args) =>
        {
            isRewardADLoad = true;
            Debug.Log("on reward video OnAdLoaded");
        };
        this.rewardedAd.OnAdFailedToLoad += (sender, args) =>
        {
            Debug.Log("on reward video OnAdFailedToLoad");
        };
        this.rewardedAd.OnAdOpening += (sender, args) =>
        {
            Debug.Log("on reward video OnAdOpening");
        };
        this.rewardedAd.OnAdFailedToShow += (sender, args) =>
        {
            Debug.Log("on reward video OnAdFailedToShow");
        };
        this.rewardedAd.OnAdClosed += (sender, args) =>
        {
            Debug.Log("on reward video OnAdClosed");
        };
        // Runs whatever callback ShowRewardVideo stored for this show; if that show had none, only
        // the log line runs.
        this.rewardedAd.OnUserEarnedReward += (sender, args) =>
        {
            if (rewardVideoCallBack != null)
            {
                rewardVideoCallBack();
            }
            Debug.Log("on reward video OnUserEarnedReward");
        };
        // Create an ad request.
        AdRequest request = CreateAdRequest();
        // Load the rewarded ad with the request.
        this.rewardedAd.LoadAd(request);
    }

    public void ShowRewardVideo(RewardVideoCallBack callBack)
    {
        // Cleared first, so a call made while no ad is ready leaves no callback from an earlier
        // call.
        rewardVideoCallBack = null;
        if (rewardedAd != null && isRewardADLoad)
        {
            rewardVideoCallBack = callBack;
            // Cleared before Show, so each loaded ad is shown at most once; the caller must call
            // LoadRewardVideo before the next show.
            isRewardADLoad = false;
            rewardedAd.Show();
        }
        else
        {
            Debug.Log("reward video is not ready");
        }
    }

    public bool IsRewardVideoReady()
    {
        return rewardedAd != null && isRewardADLoad;
    }


    #endregion

    // Returns an ad request with custom ad targeting.
    private AdRequest CreateAdRequest()
    {
        // Each request marks the simulator and one fixed device as test devices, adds a keyword,
        // tags the request as not child-directed and passes a background color extra.
        return new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
            .AddKeyword("unity-admob-sample")
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "9B30FF")
            .Build();
    }

}
