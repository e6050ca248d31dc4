// Stand-in for the Heyzap ads SDK's banner (HZBannerAd), written from this project's calls.
using System;

namespace Heyzap
{
	public static class HZBannerAd
	{
		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			Console.WriteLine("Heyzap banner shown " + options.Position);
		}

		public static void Destroy()
		{
			Console.WriteLine("Heyzap banner destroyed");
		}
	}
}
