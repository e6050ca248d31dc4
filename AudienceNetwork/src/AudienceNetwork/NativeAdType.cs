/*
 * Internal enum that tells NativeAd apart from NativeBannerAd; NativeAd is the zero default.
 */
namespace AudienceNetwork {
    internal enum NativeAdType {
        NativeAd,
        NativeBannerAd
    }
}
