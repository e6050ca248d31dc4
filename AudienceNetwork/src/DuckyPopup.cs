/*
 * Offers one boat skin for sale. Open shows its title and its price, a store price label for
 * real-money skins and the gem price otherwise, and builds the preview under shipSkin. BuyButton
 * sends real-money skins to the purchaser, buys gem skins when Var.secondCurrency covers the price
 * and then equips and closes, and otherwise opens the gem offer. Closing returns to the game-over
 * menu during GameOver, else to the main screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class DuckyPopup : MenuScreen
{
	public ShopObject shipSkin;

	public Text titleText;

	public Text priceText;

	public override void Open(bool useAnimation = true, bool setPreviousMenu = true)
	{
		base.Open(useAnimation, setPreviousMenu);
		ShipSkin skin = shipSkin.skin;
		titleText.text = skin.shipTitle;
		priceText.text = skin.buyForRealCurrency ? StoreCard.PriceLabel(skin.androidPurchaseString) : skin.price.ToString();
		The.shopMenu.CreateShopObject(shipSkin.transform, skin, GetComponent<CanvasGroup>());
	}

	public void BuyButton()
	{
		The.guiControl.ClickFeedback();
		ShipSkin skin = shipSkin.skin;
		if (skin.buyForRealCurrency)
		{
			The.purchaser.BuyBoat(skin.androidPurchaseString);
		}
		else if (Var.secondCurrency >= skin.price)
		{
			The.shopMenu.BuySkin(skin, true);
			CompletePurchase();
		}
		else
		{
			The.shopMenu.OpenGemOffer();
		}
	}

	public void CompletePurchase()
	{
		The.shopMenu.Equip(shipSkin.skin);
		CloseButton();
	}

	public void CloseButton()
	{
		Close(true);
		if (The.gameLogic.gameState == GameState.GameOver)
		{
			MenuScreen.Open(The.guiControl.gameOverMenu);
			The.guiControl.gameOverMenu.anim.SetTrigger("Open");
		}
		else
		{
			MenuScreen.Open(The.guiControl.mainScreen);
			The.guiControl.UnhideProgressBar();
		}
	}
}
