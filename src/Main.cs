/*
 * On Android, Start calls HYKBFcm.CallFcm one frame later. It also opens this app's store page by
 * its identifier and shares text through the Android chooser.
 */
using System.Collections;
using UnityEngine;

public class Main : Singleton<Main>
{
    public EChannelType channelType;
    public EGameType gameType;
    public string showVersion = "1.0.0";

    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            StartCoroutine(CallFcm());
        }
    }

    IEnumerator CallFcm()
    {
        // Waiting one frame lets the other objects' Start methods in this frame run first.
        yield return null;
        Singleton<HYKBFcm>.Instance.CallFcm();
    }

    public void OpenCurGameOnMarket(bool web = false)
    {
        // web opens the https store page; otherwise the market scheme hands the request to a store
        // app.
        if (web)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        }
        else
        {
            Application.OpenURL("market://details?id=" + Application.identifier);
        }
    }

    public void AndroidNativeShare(string text)
    {
        AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
        intent.Call<AndroidJavaObject>("setAction", "android.intent.action.SEND");
        intent.Call<AndroidJavaObject>("setType", "text/plain");
        intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.TEXT", text);
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        // createChooser wraps the SEND intent so the system asks which app to share with; the
        // chooser title is empty.
        AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intent, "");
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // The chooser is started from Unity's current activity, so this needs a running Android
        // player.
        activity.Call("startActivity", chooser);
    }
}
