/*
 * Ad size enum; BANNER_HEIGHT_50 is zero, so it is the default.
 */
namespace AudienceNetwork {
    public enum AdSize {
        BANNER_HEIGHT_50,
        BANNER_HEIGHT_90,
        RECTANGLE_HEIGHT_250
    }
}
