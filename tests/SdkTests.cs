/*
 * Checks the SDK glue that Harness.Start sets up: the anti-addiction SDK's configuration and
 * listener, the ad networks' init, banner, interstitial and reward flows, and the level events
 * sent for analytics. Java calls are read from the recorded AndroidJavaObject.Calls list, and
 * engine output is read from Engine.Printed, filtered by line prefix.
 */
using System.Linq;
using GoogleMobileAds.Api;
using HykbSingleFcm;
using UnityEngine;
using Xunit;

public class SdkTests
{
    /// <summary>
    /// Finds the single recorded call to the named method and returns its first argument, the Java
    /// list object that later add calls target. Single throws if the method was called zero times
    /// or more than once.
    /// </summary>
    static AndroidJavaObject Arg(string method)
    {
        return (AndroidJavaObject)AndroidJavaObject.Calls.Single(c => c.method == method).args[0];
    }

    [Fact]
    public void AntiAddictionInitsSdkWithDayListsConfigAndListener()
    {
        Harness.Start();
        var calls = AndroidJavaObject.Calls;
        // Counts the add calls made on each list object: 11 holiday entries and 3 workday entries.
        Assert.Equal(11, calls.Count(c => c.target == Arg("setHolidayList") && c.method == "add"));
        Assert.Equal(3, calls.Count(c => c.target == Arg("setWorkdayList") && c.method == "add"));
        Assert.Equal("support@gamestudio.example", (string)calls.Single(c => c.method == "setContact").args[0]);
        var init = calls.Single(c => c.method == "initSDK");
        // initSDK's second argument is the object built by the config builder, and its third is a
        // proxy for the listener interface.
        Assert.Equal("build()", init.args[1].ToString());
        Assert.Equal("com.m3839.fcm.sdk.IHykbFcmListener", ((AndroidJavaProxy)init.args[2]).javaInterface);
    }

    [Fact]
    public void FcmListenerToastsModeCodesAndQuitsWhenLockTimeEnds()
    {
        Harness.Start();
        AndroidJavaProxy listener = (AndroidJavaProxy)AndroidJavaObject.Calls.Single(c => c.method == "initSDK").args[2];
        Engine.Printed.Clear();
        // Code 1000 yields no toast, while each of the other three prints one toast, in the order
        // sent.
        foreach (int code in new[] { 1000, (int)FcmCode.CODE_CLOSE, (int)FcmCode.CODE_OPEN, (int)FcmCode.CODE_UNSET_CONTACT })
        {
            listener.Invoke("onFcm", new object[] { code, "msg" });
        }
        Assert.Equal(new[] { "toast: 青少年模式已关闭", "toast: 青少年模式已开启", "toast: 游戏未设置找回密码联系方式" }, Engine.Printed);
        Assert.DoesNotContain(AndroidJavaObject.Calls, c => c.method == "finish");
        // Only the lock-time-end code finishes the current activity and calls exit, and the
        // application quit is the last printed line.
        listener.Invoke("onFcm", new object[] { (int)FcmCode.CODE_LOCK_TIME_IS_END, "msg" });
        Assert.Equal("currentActivity()", AndroidJavaObject.Calls.Single(c => c.method == "finish").target.ToString());
        Assert.Contains(AndroidJavaObject.Calls, c => c.method == "exit");
        Assert.Equal("application quit", Engine.Printed.Last());
    }

    [Fact]
    public void AdsInitShowBannersInterstitialsAndSdkManagerPicksNetworkByChannel()
    {
        Harness.Start();
        AdmobSDK admob = Singleton<AdmobSDK>.Instance;
        GdtSDK gdt = Singleton<GdtSDK>.Instance;
        // Two ShowInterAd calls per network log one interstitial load and one show between them,
        // and the GdtSDK banner logs only a show.
        admob.LoadAndShowBanner(AdSize.Banner, AdPosition.Bottom);
        admob.ShowInterAd();
        admob.ShowInterAd();
        gdt.LoadAndShowBanner();
        gdt.ShowInterAd();
        gdt.ShowInterAd();
        bool rewarded = false;
        // With the GooglePlay channel, SDKManager routes the reward video to AdmobSDK, and the
        // callback has already run by the time ShowRewardVideo returns.
        Singleton<Main>.Instance.channelType = EChannelType.GooglePlay;
        Singleton<SDKManager>.Instance.LoadRewardVideo();
        Singleton<SDKManager>.Instance.ShowRewardVideo(() => rewarded = true);
        Assert.True(rewarded);
        // The two init lines come from Harness.Start; Substring(4) drops the four-character prefix
        // before comparing.
        Assert.Equal(new[]
        {
            "admob init", "gdt init gdt-app", "admob banner load admob-banner", "admob banner show admob-banner",
            "admob interstitial load admob-interstitial", "admob interstitial show admob-interstitial", "gdt banner show gdt-banner",
            "gdt interstitial load gdt-interstitial", "gdt interstitial show gdt-interstitial", "admob rewarded load admob-reward", "admob rewarded show admob-reward"
        }, Engine.Printed.Where(l => l.StartsWith("ad: ")).Select(l => l.Substring(4)));
    }

    [Theory, InlineData(EChannelType.Instant), InlineData(EChannelType.GooglePlay)]
    public void VideoItemGivesNoRewardWhenVideoIsNotReady(EChannelType channel)
    {
        GameCtrl g = Harness.Start();
        // Each channel is tried with no reward video loaded first, so clicking the video item in
        // the level list earns nothing and the max level ends at 2.
        Singleton<Main>.Instance.channelType = channel;
        Harness.Do("click button_start");
        Harness.Do("click button 2");
        Harness.Do("click button 3");
        Assert.Equal(2, g.CurMaxLevelId);
    }

    [Fact]
    public void LevelStartFinishFailAndPlayerLevelAreReported()
    {
        // Plays level 1, reaches the goal, waits half a second and clicks next, then hits a trap
        // in level 2. The report shows the finish followed by the player level update to 2 before
        // level 2 starts and fails; Substring(7) strips the prefix.
        PlayTests.Play(1);
        Harness.Do("touch Goal");
        Harness.Do("wait 0.5");
        Harness.Do("click buttonNext");
        Harness.Do("touch Trap");
        Assert.Equal(new[] { "StartLevel 1", "FinishLevel 1", "SetUserLevel 2", "StartLevel 2", "FailLevel 2" },
            Engine.Printed.Where(l => l.StartsWith("umeng: ")).Select(l => l.Substring(7)));
    }
}
