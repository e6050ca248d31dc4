// Stand-in for the Google Play Games plug-in (GooglePlayGames.BasicApi.Events), compile-only.
namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent { }
}
