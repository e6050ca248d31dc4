// Stand-in for the Ketchapp promo SDK (KetchappPromo), written from this project's calls.
using System;

namespace Ketchapp
{
	public static class KetchappPromo
	{
		public static bool IsInGDPRCountry()
		{
			return false;
		}

		public static void RequestKetchappPromo()
		{
			Console.WriteLine("Ketchapp promo requested");
		}

		public static void FetchSquare()
		{
			Console.WriteLine("Ketchapp square fetched");
		}

		public static void RemoveSquare()
		{
			Console.WriteLine("Ketchapp square removed");
		}

		public static void ShowGDPR()
		{
			Console.WriteLine("Ketchapp GDPR shown");
		}
	}
}
