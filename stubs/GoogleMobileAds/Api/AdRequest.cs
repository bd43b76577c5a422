// Stands in for GoogleMobileAds.Api.AdRequest, the targeting sent with an ad load.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public List<string> TestDevices { get; private set; }
        public List<string> Keywords { get; private set; }
        public bool? TagForChildDirectedTreatment { get; private set; }
        public Dictionary<string, string> Extras { get; private set; }

        public class Builder
        {
            readonly List<string> testDevices = new List<string>();
            readonly List<string> keywords = new List<string>();
            readonly Dictionary<string, string> extras = new Dictionary<string, string>();
            bool? childDirected;

            public Builder AddTestDevice(string deviceId)
            {
                testDevices.Add(deviceId);
                return this;
            }

            public Builder AddKeyword(string keyword)
            {
                keywords.Add(keyword);
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                childDirected = tagForChildDirectedTreatment;
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                extras[key] = value;
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest
                {
                    TestDevices = testDevices,
                    Keywords = keywords,
                    TagForChildDirectedTreatment = childDirected,
                    Extras = extras
                };
            }
        }
    }
}
