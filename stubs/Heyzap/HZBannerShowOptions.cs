// Stand-in for the Heyzap ads SDK's HZBannerShowOptions, written from this project's calls.
namespace Heyzap
{
	public class HZBannerShowOptions
	{
		public string Position;
	}
}
