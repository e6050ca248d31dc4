/*
 * Declares enums for the data source, leaderboard queries, video capture and popup gravity.
 * Several start at 1 or use -1 for Unknown, so zero, the default value, is not a named member of
 * some of them.
 */
namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly,
    }

    public enum LeaderboardCollection
    {
        /// <summary>
        /// Public is 1, so Social is 2; an unset field of this type holds 0, which matches no
        /// member.
        /// </summary>
        Public = 1,
        Social,
    }

    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly,
        AllTime,
    }

    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered,
    }

    public enum VideoCaptureOverlayState
    {
        Unknown = -1,
        Shown = 1,
        Started,
        Stopped,
        Dismissed
    }

    public enum VideoQualityLevel
    {
        Unknown = -1,
        SD = 0,
        HD,
        XHD,
        FullHD,
    }

    public enum VideoCaptureMode
    {
        Unknown = -1,
        File = 0,
        Stream = 1,
    }

    public enum Gravity
    {
        TOP = 48,
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1,
    }
}
