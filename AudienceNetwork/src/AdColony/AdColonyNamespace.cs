/*
 * Declares the enums for AdColony ad engagement, orientation, zone type and user metadata. Members
 * take implicit values from zero in declaration order.
 */
namespace AdColony
{
    public enum AdsIAPEngagementType
    {
        AdColonyIAPEngagementEndCard,
        AdColonyIAPEngagementOverlay
    }

    /// <summary>
    /// Determines the orientation of AdColony ads 
    /// </summary>
    public enum AdOrientationType
    {
        AdColonyOrientationPortrait,
        AdColonyOrientationLandscape,
        AdColonyOrientationAll
    }

    public enum AdZoneType
    {
        AdColonyZoneTypeInterstitial,
        AdColonyZoneTypeBanner,
        AdColonyZoneTypeNative
    }

    public enum AdMetadataGenderType
    {
        /// <summary>
        /// Unknown is zero, so an unset field of any of these three metadata enums reads as
        /// Unknown.
        /// </summary>
        Unknown,
        Male,
        Female
    }

    public enum AdMetadataMaritalStatusType
    {
        Unknown,
        Single,
        Married
    }

    public enum AdMetadataEducationLevelType
    {
        Unknown,
        GradeSchool,
        SomeHighSchool,
        HighSchool,
        SomeCollege,
        AssociateDegree,
        BachelorDegree,
        GraduateDegree
    }
}
