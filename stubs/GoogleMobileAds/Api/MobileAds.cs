// Stands in for GoogleMobileAds.Api.MobileAds, the ads SDK's entry point (no network).
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void SetiOSAppPauseOnBackground(bool pause)
        {
        }

        public static void SetRequestConfiguration(RequestConfiguration requestConfiguration)
        {
        }

        public static void Initialize(Action<InitializationStatus> initCompleteAction)
        {
            Engine.Print("ad: admob init");
            // The callback runs at once here; the SDK calls it only when initialization finishes.
            initCompleteAction(new InitializationStatus());
        }
    }
}
