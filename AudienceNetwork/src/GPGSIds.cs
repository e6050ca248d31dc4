/// <summary>
/// Holds one string constant for a leaderboard ID; const values are compiled into the code that
/// uses them.
/// </summary>
public static class GPGSIds
{
	public const string leaderboard_tracks_completed = "YOUR_LEADERBOARD_ID";
}
