/*
 * Gender enum for ad requests; Unknown is zero, so it is the default.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
