using Heyzap;

/// <summary>
/// Rewarded videos (Heyzap) and install attribution (Tenjin). A reward is paid only when the ad
/// network reports the video watched to the end.
/// </summary>
public static class Ads
{
	public static bool waititngForAd;

	public static string TenjinApiKey = "YOUR_TENJIN_API_KEY";

	private static string heyzapPublisherId = "YOUR_HEYZAP_PUBLISHER_ID";

	private static adType pendingAd;

	/// <summary>
	/// The banner is not shown here: GuiControl shows it once the loading screen is gone.
	/// </summary>
	public static void StartAds()
	{
		HeyzapAds.Start(heyzapPublisherId, HeyzapAds.FLAG_NO_OPTIONS);
		HZIncentivizedAd.SetDisplayListener(OnAdDisplay);
		HZIncentivizedAd.Fetch();
		Tenjin.getInstance(TenjinApiKey).Connect();
	}

	/// <summary>
	/// With no video ready, a new one is fetched, input is given back and nothing is paid.
	/// </summary>
	public static void ShowRewardedAd(adType type)
	{
		if (!HZIncentivizedAd.IsAvailable())
		{
			HZIncentivizedAd.Fetch();
			The.guiControl.EnableInteractivity();
			return;
		}
		pendingAd = type;
		waititngForAd = true;
		HZIncentivizedAd.Show();
	}

	private static void OnAdDisplay(string state, string tag)
	{
		if (state == "incentivized_result_complete" && waititngForAd)
		{
			waititngForAd = false;
			PayReward(pendingAd);
			HZIncentivizedAd.Fetch();
		}
		else if (state == "show_failed" || state == "incentivized_result_incomplete")
		{
			waititngForAd = false;
			The.guiControl.EnableInteractivity();
			HZIncentivizedAd.Fetch();
		}
	}

	private static void PayReward(adType type)
	{
		switch (type)
		{
			case adType.revive:
				The.guiControl.DoRevive();
				break;
			case adType.doublePoints:
				The.guiControl.DoDoublePoints();
				break;
			case adType.offlineDouble:
				The.offlineBonus.AddDoublePoints();
				break;
			case adType.tryBoat:
				// The run's coins are collected, which reloads the scene; the next race is then
				// played with the tried boat. tryShip marks it for the special boat offer after
				// that race.
				Var.tempSelectedShip = ShopMenu.tryBoat;
				The.gameLogic.GetSkinByName(ShopMenu.tryBoat).tryShip = true;
				The.guiControl.CollectPoints(false);
				break;
			case adType.gemsForAd:
				The.guiControl.GemsForAdsCallback();
				break;
		}
	}
}
