// Stands in for Tencent.GDT.IRewardVideoAdListener, the rewarded video's callbacks.
namespace Tencent.GDT
{
    public interface IRewardVideoAdListener
    {
        void OnAdClicked();
        void OnAdClosed();
        void OnAdExposured();
        void OnAdLoaded();
        void OnAdShown();
        void OnError(AdError error);
        void OnRewarded();
        void OnVideoCached();
        void OnVideoCompleted();
    }
}
