// Stand-in for the Heyzap ads SDK's rewarded video (HZIncentivizedAd), written from this project's calls.
using System;

namespace Heyzap
{
	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		static bool available;
		static AdDisplayListener listener;

		public static void Fetch()
		{
			available = true;
		}

		public static bool IsAvailable()
		{
			return available;
		}

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		/// <summary>
		/// Unlike the real SDK, nothing is displayed here: the show, completion and hide states all
		/// fire at once inside Show.
		/// </summary>
		public static void Show()
		{
			if (!available)
			{
				Tell("show_failed");
				return;
			}
			available = false;
			Console.WriteLine("Heyzap rewarded video shown");
			Tell("show");
			Tell("incentivized_result_complete");
			Tell("hide");
		}

		static void Tell(string state)
		{
			if (listener != null)
			{
				listener(state, "default");
			}
		}
	}
}
