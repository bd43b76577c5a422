// Stands in for Tencent.GDT.IUnifiedBannerAdListener, the banner's callbacks.
namespace Tencent.GDT
{
    public interface IUnifiedBannerAdListener
    {
        void OnAdClicked();
        void OnAdClosed();
        void OnAdExposured();
        void OnAdLeaveApp();
        void OnAdLoaded();
        void OnDetailPageClosed();
        void OnDetailPageShown();
        void OnError(AdError error);
    }
}
