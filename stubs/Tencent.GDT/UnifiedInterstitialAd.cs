// Stands in for Tencent.GDT.UnifiedInterstitialAd: loads at once; showing shows and closes it.
using UnityEngine;

namespace Tencent.GDT
{
    public class UnifiedInterstitialAd
    {
        readonly string posId;
        IUnifiedInterstitialAdListener listener;

        public UnifiedInterstitialAd(string posId)
        {
            this.posId = posId;
        }

        public void SetListener(IUnifiedInterstitialAdListener listener)
        {
            this.listener = listener;
        }

        public void SetVideoMuted(bool muted)
        {
        }

        public void LoadAd()
        {
            Engine.Print("ad: gdt interstitial load " + posId);
            listener.OnAdLoaded();
        }

        public void Show()
        {
            Engine.Print("ad: gdt interstitial show " + posId);
            // Shown and closed fire together, at once; the real ad closes only when the user
            // dismisses it.
            listener.OnAdShown();
            listener.OnAdClosed();
        }
    }
}
