/*
 * Store menu. Opening it refreshes every StoreCard beneath it, and TimedGemsWaitTimeHours gives
 * the hours since the free gems were last taken, kept in PlayerPrefs under timedGemsKey.
 */
using System;
using Rennotra;
using UnityEngine;

public class StoreScreen : MenuScreen
{
	internal const string timedGemsKey = "timedGemsTaken";

	public OfferData[] regularOffers;

	public override void Open(bool useAnimation = true, bool setPreviousMenu = true)
	{
		base.Open(useAnimation, setPreviousMenu);
		Refresh();
	}

	public void Refresh(bool animate = true)
	{
		// Inactive cards are included, so a card hidden earlier can show again once its offer
		// becomes available.
		foreach (StoreCard card in GetComponentsInChildren<StoreCard>(true))
		{
			card.Refresh();
		}
	}

	public float TimedGemsWaitTimeHours()
	{
		// Never taken: a time far enough back that the free gems read as available.
		if (PlayerPrefs.GetString(timedGemsKey, string.Empty) == string.Empty)
		{
			// With a wait of 4 hours, the stored time is now minus 4 hours. The result is then
			// about 4, which meets StoreCard's wait check.
			PlayerPrefs.SetString(timedGemsKey, DateTime.Now.AddHours(-Var.freeGemsWaitTime).ToBinary().ToString());
		}
		return (float)(DateTime.Now - Prefs.TimeFromBinary(timedGemsKey)).TotalHours;
	}

	public override void Back()
	{
		base.Back();
		The.guiControl.mainScreen.Open(true, true);
	}
}
