/*
 * Covers the in-app purchase flow: product registration when the store starts, declined and
 * unavailable purchases that end on the error popup, no-connection checks made before the store,
 * and boat, no-ads and gem-pack purchases fed straight into ProcessPurchase. Tests assert screens,
 * saved Var values, UI labels and output lines.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class PurchaseTests
{
	/// <summary>
	/// Builds the event by hand and skips the store; the default receipt is not JSON, and boats and
	/// no-ads are still granted with it.
	/// </summary>
	private static void Process(string id, string receipt = "not json")
	{
		The.purchaser.ProcessPurchase(new PurchaseEventArgs(new Product(id, ProductType.NonConsumable, receipt)));
	}

	private static void AssertErrorPopup()
	{
		Assert.True(GameRun.IsOpen("ErrorPopup"));
		// The popup shows this fixed text, and the blocker is cleared so the UI takes input again.
		Assert.Equal("暂未开放", The.guiControl.errorText.text);
		Assert.False(The.guiControl.interactivityBlocker.activeSelf);
	}

	[Fact]
	public void StartRegistersEveryProduct()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3");
			Assert.Contains("OnInitialized: PASS", run.Output);
			foreach (string id in new[] { Purchaser.kProductIDNonConsumable, "boat.speedster", "gems.pack", "gems.video", "gems.free" })
			{
				// A registered product with no store price gives an empty string; an id that was
				// never registered gives null.
				Assert.Equal("", The.purchaser.GetPrice(id));
			}
			Assert.Null(The.purchaser.GetPrice("gems.offer"));
		}
	}

	[Fact]
	public void DeclinedPurchaseShowsErrorPopup()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3", "send Purchaser BuyConsumable");
			Assert.True(GameRun.IsOpen("IntegrationLoading"));
			// The loading screen with this text shows at once; the decline arrives 0.1 s later.
			Assert.Equal("Contacting Store..", The.guiControl.integrationBlockerText.text);
			run.Do("wait 0.1");
			Assert.Contains("PaymentDeclined", run.Output);
			AssertErrorPopup();
			run.Do("send Purchaser CloseErrorPopup");
			Assert.False(GameRun.IsOpen("ErrorPopup"));
			Assert.False(GameRun.IsOpen("IntegrationLoading"));
		}
	}

	[Theory]
	[InlineData("send GuiControl OpenShopButton|wait 0.5|send Shop SelectBoat 2", true)]
	[InlineData("send GuiControl OpenStoreButton|wait 0.5|send CardPurchase Click", true)]
	[InlineData("send Purchaser BuyRemoveAds", false)]
	public void EveryBuyButtonEndsInErrorPopup(string commands, bool storeAsked)
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3").Do(commands.Split('|')).Do("wait 0.1");
			AssertErrorPopup();
			// Removing ads goes straight to the error popup without asking the store, so no
			// OnPurchaseFailed appears.
			Assert.Equal(storeAsked, run.Output.Contains("OnPurchaseFailed"));
		}
	}

	[Fact]
	public void NoConnectionShowsErrorBeforeStore()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3");
			// Setting NotReachable after the start makes both buys show the error at once, with no
			// loading screen and no store call.
			Application.internetReachability = NetworkReachability.NotReachable;
			The.purchaser.BuyBoat("boat.speedster");
			AssertErrorPopup();
			run.Do("send Purchaser CloseErrorPopup");
			The.purchaser.BuyConsumable("gems.pack");
			AssertErrorPopup();
			run.Do("wait 0.1");
			Assert.False(GameRun.IsOpen("IntegrationLoading"));
			Assert.DoesNotContain("OnPurchaseFailed", run.Output);
		}
	}

	[Fact]
	public void BoughtBoatIsUnlockedAndSelected()
	{
		using (GameRun run = new GameRun())
		{
			Var.tutorialCompleted = true;
			run.Do("wait 3", "send GuiControl OpenShopButton", "wait 0.5");
			Process("boat.speedster");
			Assert.Contains("Speedster", Var.boughtShips);
			Assert.Equal("Speedster", Var.selectedShipName);
			Assert.Equal("Speedster", The.player.currentSkin.name);
			Assert.Equal("SPEEDSTER", The.shopMenu.shipTitleText.text);
			Assert.True(The.shopMenu.unlockEffect.activeSelf);
			// A boat paid for with money leaves no currency line in the output.
			Assert.DoesNotContain("currency:", run.Output);
		}
	}

	[Fact]
	public void BoatBoughtFromSpecialPopupCompletesIt()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3");
			DuckyPopup popup = GameRun.Screen<DuckyPopup>("SpecialBoatPopup");
			// Skin index 2 is the boat sold as boat.speedster, so buying it completes the popup.
			popup.shipSkin.skin = The.gameLogic.shipSkins[2];
			MenuScreen.Open(popup);
			Process("boat.speedster");
			Assert.False(GameRun.IsOpen("SpecialBoatPopup"));
			Assert.True(GameRun.IsOpen("MainScreen"));
			Assert.Equal("Speedster", Var.selectedShipName);
		}
	}

	[Fact]
	public void NoAdsPurchaseTurnsAdsOffAndSaves()
	{
		using (GameRun run = new GameRun())
		{
			Var.adsEnabled = true;
			Var.SaveData();
			run.Do("wait 3");
			Process(Purchaser.kProductIDNonConsumable);
			Assert.False(Var.adsEnabled);
			Assert.Contains("Ads removed", run.Output);
			// The relaunch reads the save, so ads stay off only because the purchase saved the
			// change.
			run.Launch();
			Assert.False(Var.adsEnabled);
		}
	}

	[Fact]
	public void OfferPurchasePaysBonusAndTellsTenjin()
	{
		using (GameRun run = new GameRun())
		{
			// The shop purchase first fails and its error popup is closed, so the later gem
			// purchase starts from a clear screen.
			run.Do("wait 3", "send GuiControl OpenStoreButton", "wait 0.5", "send CardPurchase Click", "wait 0.1", "send Purchaser CloseErrorPopup");
			// The receipt's Payload is a JSON string that holds json and signature, which are
			// logged as receipt and signature.
			Process("gems.pack", "{\"Payload\":\"{\\\"json\\\":\\\"RECEIPT\\\",\\\"signature\\\":\\\"SIG\\\"}\"}");
			run.Do("wait 3");
			Assert.Equal(500, Var.secondCurrency);
			Assert.Equal(1000, Var.totalScore);
			Assert.Equal("500", The.guiControl.secondaryCurrencyText.text);
			// 1000 coins are shown as 1 with a smaller K.
			Assert.StartsWith("1<size=50>K", The.guiControl.primaryCurrencyText.text);
			Assert.Contains("Tenjin transaction gems.pack", run.Output);
			Assert.Contains("receipt=RECEIPT signature=SIG", run.Output);
		}
	}

	[Fact]
	public void RestoreButtonAsksAndroidToQuit()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3", "send GuiControl OpenOptionsButton");
			Assert.Contains("Options/RestoreButton/Text----Text->退出游戏", run.Show());
			run.Do("send Purchaser RestorePurchases");
			// The restore button is relabelled as an exit button and sends message 98 to Android.
			Assert.Contains("AndroidJavaObject.Call u3dToJava_msg 98", run.Output);
		}
	}
}
