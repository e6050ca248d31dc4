/*
 * Describes one store offer, with its store ids, currency amounts, ad removal, optional ship skin
 * and timing.
 */
using System;
using UnityEngine;

[CreateAssetMenu(fileName = "Offer data")]
public class OfferData : ScriptableObject
{
	[Header("Ids")]
	public string purchaseIdAndroid;

	public string purchaseIdIos;

	[Header("Currency")]
	public int coins;

	public int gems;

	[Header("Other")]
	public bool removeAds;

	public ShipSkin skin;

	public bool consumable;

	public StoreCard.ButtonType buttonType;

	public bool timedOffer;

	public float offerWaitTimeHours = 4f;

	public OfferData() {

	}

	public bool IsAvailable()
	{
		// An offer without a skin is always available, and one with a skin only until that skin
		// has been bought.
		return this.skin == null || !Var.boughtShips.Contains(this.skin.name);
	}
}
