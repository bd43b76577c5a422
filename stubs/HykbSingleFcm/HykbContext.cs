// Stands in for HykbSingleFcm.HykbContext, the anti-addiction SDK's bridge to the Android activity.
using System;
using UnityEngine;

namespace HykbSingleFcm
{
    public class HykbContext
    {
        static readonly HykbContext instance = new HykbContext();

        public static HykbContext GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// There is no separate UI thread here, so the action runs at once.
        /// </summary>
        public void RunOnUIThread(Action action)
        {
            action();
        }

        public AndroidJavaObject GetActivity()
        {
            return new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
    }
}
