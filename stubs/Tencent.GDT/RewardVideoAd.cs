// Stands in for Tencent.GDT.RewardVideoAd: loads at once; showing plays it through and rewards.
using UnityEngine;

namespace Tencent.GDT
{
    public class RewardVideoAd
    {
        readonly string posId;
        IRewardVideoAdListener listener;

        public RewardVideoAd(string posId)
        {
            this.posId = posId;
        }

        public void SetListener(IRewardVideoAdListener listener)
        {
            this.listener = listener;
        }

        public void SetVideoMuted(bool muted)
        {
        }

        public void LoadAd()
        {
            Engine.Print("ad: gdt rewarded load " + posId);
            listener.OnAdLoaded();
        }

        public void ShowAD()
        {
            Engine.Print("ad: gdt rewarded show " + posId);
            // Shown, rewarded and closed fire together, at once, with no video played.
            listener.OnAdShown();
            listener.OnRewarded();
            listener.OnAdClosed();
        }
    }
}
