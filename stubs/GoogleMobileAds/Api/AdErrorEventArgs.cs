// Stands in for GoogleMobileAds.Api.AdErrorEventArgs, the arguments of an ad's failure events.
using System;

namespace GoogleMobileAds.Api
{
    public class AdErrorEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
