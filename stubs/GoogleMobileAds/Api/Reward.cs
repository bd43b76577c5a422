// Stands in for GoogleMobileAds.Api.Reward, what a rewarded ad grants the user.
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }
}
