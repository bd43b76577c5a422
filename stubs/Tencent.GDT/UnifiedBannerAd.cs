// Stands in for Tencent.GDT.UnifiedBannerAd: a banner shown at once, whose native view is a Java bridge object.
using UnityEngine;

namespace Tencent.GDT
{
    public class UnifiedBannerAd
    {
        readonly string posId;
        IUnifiedBannerAdListener listener;
        AndroidJavaObject nativeView;

        public UnifiedBannerAd(string posId, AdSize adSize)
        {
            this.posId = posId;
        }

        public void SetListener(IUnifiedBannerAdListener listener)
        {
            this.listener = listener;
        }

        public void LoadAndShowAd()
        {
            Engine.Print("ad: gdt banner show " + posId);
            listener.OnAdLoaded();
            listener.OnAdExposured();
        }

        public void CloseAd()
        {
            Engine.Print("ad: gdt banner close " + posId);
            listener.OnAdClosed();
        }

        /// <summary>
        /// The same view object is returned every time, so it can be attached and later removed.
        /// </summary>
        public AndroidJavaObject GetAndroidNativeView()
        {
            if (nativeView == null)
            {
                nativeView = new AndroidJavaObject("android.widget.FrameLayout");
            }
            return nativeView;
        }
    }
}
