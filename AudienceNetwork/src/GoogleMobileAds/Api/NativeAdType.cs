namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The only member, CustomTemplate, is 0 and also the default.
    /// </summary>
    public enum NativeAdType
    {
        // Custom template ad type.
        CustomTemplate
    }
}
