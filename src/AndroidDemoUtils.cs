/*
 * Static helpers that pass a native Android view to a Java view-manager singleton, which adds it
 * to or removes it from the current Unity activity. Both helpers look up the manager on each call.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class AndroidDemoUtils
{
  
    /// <summary>
    /// Set by the first GetActivity call and reused from then on.
    /// </summary>
    private static AndroidJavaObject activity;

    public static void ShowView(AndroidJavaObject view)
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.qq.e.union.demo.UnionAdViewManager");
        AndroidJavaObject viewManager = javaClass.CallStatic<AndroidJavaObject>("getInstance");
        viewManager.Call("showAdView", GetActivity(), view);


    }
    public static void RemoveAdView(AndroidJavaObject view)
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.qq.e.union.demo.UnionAdViewManager");
        AndroidJavaObject viewManager = javaClass.CallStatic<AndroidJavaObject>("getInstance");
        viewManager.Call("removeAdView", GetActivity(), view);


    }

    private static AndroidJavaObject GetActivity()
    {
        if (activity == null)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
        return activity;
    }

}
