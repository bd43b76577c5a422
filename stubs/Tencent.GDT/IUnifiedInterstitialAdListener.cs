// Stands in for Tencent.GDT.IUnifiedInterstitialAdListener, the interstitial's callbacks.
namespace Tencent.GDT
{
    public interface IUnifiedInterstitialAdListener
    {
        void OnAdClicked();
        void OnAdClosed();
        void OnAdExposured();
        void OnAdLeaveApp();
        void OnAdLoaded();
        void OnAdShown();
        void OnError(AdError error);
        void OnVideoCompleted();
        void OnVideoDetailPageClosed();
        void OnVideoDetailPageShown();
        void OnVideoError();
        void OnVideoInit();
        void OnVideoLoading();
        void OnVideoPaused();
        void OnVideoStarted();
    }
}
