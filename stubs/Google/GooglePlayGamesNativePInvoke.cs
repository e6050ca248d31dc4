// Stand-in for the Google Play Games plug-in (GooglePlayGames.Native.PInvoke), compile-only.
namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration { }

	public class TokenClient { }
}
