// Stand-in for the Heyzap ads SDK's HeyzapAds, written from this project's calls.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherId, int flags)
		{
			Console.WriteLine("Heyzap started " + publisherId);
		}

		public static void SetGdprConsent(bool consent)
		{
			Console.WriteLine("Heyzap GDPR consent " + consent);
		}

		public static void ShowMediationTestSuite()
		{
			Console.WriteLine("Heyzap mediation test suite shown");
		}
	}
}
