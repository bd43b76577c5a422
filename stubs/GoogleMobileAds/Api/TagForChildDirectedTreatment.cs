// Stands in for GoogleMobileAds.Api.TagForChildDirectedTreatment, a request configuration setting.
namespace GoogleMobileAds.Api
{
    public enum TagForChildDirectedTreatment
    {
        Unspecified = -1,
        False = 0,
        True = 1
    }
}
