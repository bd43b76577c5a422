// Stands in for GoogleMobileAds.Api.BannerView: a banner that loads at once and is only logged.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        readonly string adUnitId;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdErrorEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Engine.Print("ad: admob banner load " + adUnitId);
            // The loaded event fires at once inside LoadAd, and a failed load is never reported;
            // the SDK loads over the network and reports the result later.
            if (OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        public void Show()
        {
            Engine.Print("ad: admob banner show " + adUnitId);
        }

        public void Destroy()
        {
            Engine.Print("ad: admob banner destroy " + adUnitId);
        }
    }
}
