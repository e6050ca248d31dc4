using GoogleMobileAds.Api;

using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Results come back only through these events, so subscribe before calling LoadAd.
    /// </summary>
    public interface IAdLoaderClient
    {
        // Called when an native custom template ad has loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Called when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Makes an ad request (asynchronously).
        void LoadAd(AdRequest request);
    }
}
