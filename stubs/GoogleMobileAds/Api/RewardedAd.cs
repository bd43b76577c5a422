// Stands in for GoogleMobileAds.Api.RewardedAd: loads at once; showing plays it through and rewards.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class RewardedAd
    {
        readonly string adUnitId;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdErrorEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<AdErrorEventArgs> OnAdFailedToShow;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnUserEarnedReward;

        public RewardedAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Engine.Print("ad: admob rewarded load " + adUnitId);
            if (OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        public void Show()
        {
            Engine.Print("ad: admob rewarded show " + adUnitId);
            if (OnAdOpening != null)
            {
                OnAdOpening(this, EventArgs.Empty);
            }
            if (OnUserEarnedReward != null)
            {
                // Every show grants the same reward, type "reward" and amount 1, with nothing
                // watched; the SDK's reward comes from the ad unit.
                OnUserEarnedReward(this, new Reward { Type = "reward", Amount = 1 });
            }
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }
    }
}
