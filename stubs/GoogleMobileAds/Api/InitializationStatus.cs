// Stands in for GoogleMobileAds.Api.InitializationStatus, passed to the init callback.
namespace GoogleMobileAds.Api
{
    public class InitializationStatus
    {
    }
}
