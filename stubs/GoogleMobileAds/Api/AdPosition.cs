// Stands in for GoogleMobileAds.Api.AdPosition, where a banner sits on the screen.
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }
}
