/*
 * Ad placement enum; CUSTOM is zero, so it is the default value.
 */
namespace AudienceNetwork {
    public enum AdPosition {
        CUSTOM,
        TOP,
        BOTTOM
    }
}
