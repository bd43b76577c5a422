// Stands in for GoogleMobileAds.Api.RequestConfiguration, the settings applied to every request.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class RequestConfiguration
    {
        public TagForChildDirectedTreatment TagForChildDirectedTreatment { get; private set; }
        public List<string> TestDeviceIds { get; private set; }

        public class Builder
        {
            TagForChildDirectedTreatment tag = TagForChildDirectedTreatment.Unspecified;
            List<string> testDeviceIds = new List<string>();

            public Builder SetTagForChildDirectedTreatment(TagForChildDirectedTreatment tagForChildDirectedTreatment)
            {
                tag = tagForChildDirectedTreatment;
                return this;
            }

            public Builder SetTestDeviceIds(List<string> testDeviceIds)
            {
                this.testDeviceIds = testDeviceIds;
                return this;
            }

            public RequestConfiguration build()
            {
                return new RequestConfiguration { TagForChildDirectedTreatment = tag, TestDeviceIds = testDeviceIds };
            }
        }
    }
}
