/*
 * Shows one OfferData and acts on it according to its buttonType: gems for ads with a daily limit,
 * free gems on a timer measured by StoreScreen, or a store purchase. Refresh hides the card when
 * the offer is unavailable and sets its label. Click stores this card's transform in currentOffer
 * and starts the matching reward or purchase.
 */
using System;
using Rennotra;
using UnityEngine;
using UnityEngine.UI;

public class StoreCard : MonoBehaviour
{
	public enum ButtonType
	{
		Purchase,
		Ad,
		Timed
	}

	public static Transform currentOffer;

	public OfferData offer;

	public Text priceText;

	public void Refresh()
	{
		gameObject.SetActive(offer.IsAvailable());
		switch (offer.buttonType)
		{
			case ButtonType.Ad:
				priceText.text = Var.gemsForAdsToday < Var.gemsForAdsDayMax ? "观看获得" : "明天再来";
				break;
			case ButtonType.Timed:
				float hoursLeft = Var.freeGemsWaitTime - The.guiControl.storeMenu.TimedGemsWaitTimeHours();
				// With a wait of 4 hours and 1.5 hours passed, hoursLeft is 2.5, which shows as
				// 02:30:00. At zero or less the label reads free.
				priceText.text = hoursLeft <= 0f ? "免费" : TimeSpan.FromHours(hoursLeft).ToString(@"hh\:mm\:ss");
				break;
			default:
				priceText.text = PriceLabel(offer.purchaseIdAndroid);
				break;
		}
	}

	internal static string PriceLabel(string productId)
	{
		string price = The.purchaser.GetPrice(productId);
		// A null or empty store price falls back to the label BUY.
		return string.IsNullOrEmpty(price) ? "BUY" : price;
	}

	public void Click()
	{
		The.guiControl.ClickFeedback();
		// Set before the branches, so it changes even when the ad limit blocks the reward.
		currentOffer = transform;
		switch (offer.buttonType)
		{
			case ButtonType.Ad:
				if (Var.gemsForAdsToday < Var.gemsForAdsDayMax)
				{
					The.guiControl.GemsForAds();
				}
				break;
			case ButtonType.Timed:
				if (The.guiControl.storeMenu.TimedGemsWaitTimeHours() >= Var.freeGemsWaitTime)
				{
					// The time of taking is saved before the gems are granted, so the next wait
					// counts from now.
					PlayerPrefs.SetString(StoreScreen.timedGemsKey, Prefs.CurrentBinaryTimeString());
					The.guiControl.GemsForTimeComplete();
				}
				break;
			default:
				if (offer.removeAds)
				{
					The.purchaser.BuyRemoveAds(offer.coins, offer.gems, transform);
				}
				else if (offer.skin != null)
				{
					The.purchaser.BuyBoat(offer.skin.androidPurchaseString, offer.coins, offer.gems, transform);
				}
				else
				{
					The.purchaser.BuyConsumable(offer.purchaseIdAndroid, offer.coins, offer.gems, transform);
				}
				break;
		}
	}
}
