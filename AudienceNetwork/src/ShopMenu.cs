/*
 * Shop screen for boats, where each tap goes through SelectBoat: an owned boat is equipped, and
 * otherwise the tap starts a real-money purchase, a social follow challenge, a gem purchase, or a
 * gem offer when gems fall short. Owned boats are kept as skin names in Var.boughtShips and the
 * choice in Var.selectedShipName. Each change is saved through Var and then shown by
 * RefreshShipInfo.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopMenu : MenuScreen
{
	public static string tryBoat;

	/// <summary>
	/// Set by UnlockSkin and cleared each time the shop opens.
	/// </summary>
	public static bool hasNewShips;

	/// <summary>
	/// OpenGemOffer reads only the first entry, so the array needs at least one.
	/// </summary>
	public OfferData[] gemOffers;

	public ShopScroll scrollRect;

	public Text shipTitleText;

	public PowerDescription[] powerDescriptions;

	public Transform previewHolder;

	public GameObject unlockEffect;

	public override void Open(bool useAnimation = true, bool setPreviousMenu = true)
	{
		base.Open(useAnimation, setPreviousMenu);
		hasNewShips = false;
		RefreshShipInfo();
	}

	public override void Back()
	{
		base.Back();
		The.guiControl.Refresh();
		The.guiControl.mainScreen.Open(true, true);
	}

	public void SelectBoat(int index)
	{
		if (!scrollRect.interactable)
		{
			return;
		}
		The.guiControl.ClickFeedback();
		ShipSkin skin = The.gameLogic.shipSkins[index];
		// Ownership is checked first, so an owned boat is only equipped, whatever its price or
		// challenge.
		if (Var.boughtShips.Contains(skin.name))
		{
			Equip(skin);
		}
		else if (skin.buyForRealCurrency)
		{
			The.purchaser.BuyBoat(skin.androidPurchaseString);
		}
		else if (skin.challengeType == ChallengeType.Facebook)
		{
			Follow(skin, Var.facebookWebLink, Var.facebookAppLinkAndroid, MobileUtility.CheckFacebook());
		}
		else if (skin.challengeType == ChallengeType.Instagram)
		{
			Follow(skin, Var.instagramWebLink, Var.instagramAppLink, MobileUtility.CheckInstagram());
		}
		else if (skin.challengeType == ChallengeType.Twitter)
		{
			Follow(skin, Var.twitterWebLink, Var.twitterAppLink, MobileUtility.CheckTwitter());
		}
		else if (Var.secondCurrency >= skin.price)
		{
			// BuySkin spends the gems and records the boat, then Equip saves the choice and
			// redraws the info.
			BuySkin(skin, true);
			Equip(skin);
			ShowUnlockEffect();
		}
		else
		{
			OpenGemOffer();
		}
	}

	private void Follow(ShipSkin skin, string webLink, string appLink, bool hasApp)
	{
		The.guiControl.skinToUnlock = skin;
		The.guiControl.UseSocial(webLink, appLink, hasApp, The.guiControl.UnlockSkinSocial);
	}

	internal void OpenGemOffer()
	{
		OfferData offer = gemOffers[0];
		The.guiControl.offerPopup.Setup(RewardType.secondCurrency, offer.gems, 0, offer.purchaseIdAndroid);
		MenuScreen.Open(The.guiControl.offerPopup);
	}

	internal void Equip(ShipSkin skin)
	{
		Var.selectedShipName = skin.name;
		// Outside the main menu only the saved selection changes, and the player's model is left
		// as it is.
		if (The.gameLogic.gameState == GameState.MainMenu)
		{
			The.player.SetSkin(skin);
		}
		Var.SaveData();
		RefreshShipInfo();
	}

	public void UnlockSkin(ShipSkin skin)
	{
		if (!Var.boughtShips.Contains(skin.name))
		{
			Var.boughtShips.Add(skin.name);
		}
		hasNewShips = true;
		Var.SaveShopData();
	}

	public void BuySkin(ShipSkin skin, bool payWithGems)
	{
		if (payWithGems)
		{
			Var.secondCurrency -= skin.price;
			Var.SaveData();
			The.guiControl.RefreshCurrency();
		}
		if (!Var.boughtShips.Contains(skin.name))
		{
			Var.boughtShips.Add(skin.name);
		}
		// BuySkin selects the boat but neither applies nor shows it, so both callers follow it
		// with Equip.
		Var.selectedShipName = skin.name;
		Var.SaveShopData();
	}

	public void BuySkinAfterSocial(ShipSkin skin)
	{
		BuySkin(skin, false);
		Equip(skin);
		ShowUnlockEffect();
	}

	public void CreateShopObject(Transform holder, ShipSkin skin, CanvasGroup canvasGroup)
	{
		The.guiControl.InstantiateBoatOnButton(skin, holder);
	}

	public void ShowUnlockEffect()
	{
		// Turning it off first restarts the effect even while a previous unlock still has it
		// active.
		unlockEffect.SetActive(false);
		unlockEffect.SetActive(true);
		Audio.PlayClip(The.sound.challengeCompletedPopup, 1f);
	}

	public void RefreshShipInfo()
	{
		ShipSkin skin = The.gameLogic.GetSkinByName(Var.selectedShipName);
		if (skin == null)
		{
			return;
		}
		shipTitleText.text = skin.shipTitle;
		// Rows past the power count are hidden: with two powers and three rows, rows 0 and 1 are
		// shown and row 2 is hidden.
		int powerCount = skin.HasPowers() ? skin.powers.Length : 0;
		for (int i = 0; i < powerDescriptions.Length; i++)
		{
			powerDescriptions[i].gameObject.SetActive(i < powerCount);
			if (i < powerCount)
			{
				powerDescriptions[i].SetPower(skin.powers[i]);
			}
		}
		CreateShopObject(previewHolder, skin, null);
	}
}
