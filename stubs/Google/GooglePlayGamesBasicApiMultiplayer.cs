// Stand-in for the Google Play Games plug-in (GooglePlayGames.BasicApi.Multiplayer), compile-only.
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
}
