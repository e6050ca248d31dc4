// Stand-in for the Google Play Games plug-in (GooglePlayGames.BasicApi), compile-only.
namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration { }

	public class PlayerStats { }

	public enum CommonStatusCodes { }

	public enum ResponseStatus { }
}
