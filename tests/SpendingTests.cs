/*
 * Plays through the spending paths: upgrades paid in coins, and the coin and gem offers that open
 * when money is short. It also covers the shop and store cards, boats tried, bought or unlocked by
 * challenges, and the daily and timed gem limits. Race starts a race, runs the given commands,
 * waits 20 seconds for it to end and then calls CloseMissions, so the next step finds the results
 * screen. Tutorial is a short first race that ends on an obstacle, played before tests that need
 * it behind them.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class SpendingTests
{
	private static readonly string[] Tutorial = { "wait 3", "send GuiControl StartGame", "wait 1", "hit Player OBSTACLE", "wait 2", "send GuiControl CollectPoints false", "wait 3" };

	private static void Race(GameRun run, params string[] during)
	{
		run.Do("send GuiControl StartGame", "wait 1").Do(during).Do("wait 20");
		CloseMissions(run);
	}

	private static void CloseMissions(GameRun run)
	{
		// Sends the close only when the mission screen is open, as not every race opens it.
		if (GameRun.IsOpen("MissionScreen"))
		{
			run.Do("send GuiControl CloseChallengeCompletePopup false", "wait 1");
		}
	}

	[Fact]
	public void UpgradeBuysALevelWithCoinsOrOffersCoins()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3", "send UpgradeEarnings Buy");
			// With no coins, Buy opens the offer instead and the level stays at 1.
			Assert.True(GameRun.IsOpen("OfferPopup"));
			Assert.Equal(1, Var.earningLevel);
			run.Do("send OfferPopup NoThanksButton", "send GuiControl AddCoinsCheat", "send UpgradeEarnings Buy", "wait 0.5");
			Assert.Equal(2, Var.earningLevel);
			// These are the coins left after the cheat and one purchase; the next level's price
			// then shows as 400.
			Assert.Equal(5800, Var.totalScore);
			Assert.Contains("UpgradeEarnings/priceText----Text->400", run.Show());
			Assert.NotNull(GameObject.Find("LevelUpEffect(Clone)"));
			// The relaunch checks that the bought level was saved.
			run.Launch();
			run.Do("wait 3");
			Assert.Contains("UpgradeEarnings/levelText----Text->LVL 2", run.Show());
		}
	}

	[Theory]
	[InlineData(1, 113, "90", "9")]
	[InlineData(7, 166, "1.3K", "130")]
	public void CoinOfferRoundsTheMissingCoinsUp(int level, double coins, string amount, string cost)
	{
		using (GameRun run = new GameRun())
		{
			Var.speedLevel = level;
			Var.totalScore = coins;
			run.Do("wait 3", "send UpgradeFlipBoost Buy");
			Assert.Contains("rewardAmountText----Text->" + amount + "\n", run.Show());
			Assert.Contains("rewardCostText----Text->" + cost + "\n", run.Show());
		}
	}

	[Fact]
	public void CoinOfferPaysGemsAndCloses()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3", "send GuiControl AddSecondCurrencyCheat", "send UpgradeEarnings Buy");
			Assert.Contains("OfferPopup/Title----Text->金币不足", run.Show());
			Assert.Same(The.resources.sprites.buttonGreen, GameRun.Screen<OfferPopup>("OfferPopup").buttonImage.sprite);
			// The offer is pressed twice but paid once. Gems fall from the cheat's 1000 to 980,
			// and coins end at 200.
			run.Do("send OfferPopup PurchaseOffer", "send OfferPopup PurchaseOffer", "wait 2");
			Assert.Equal(980, Var.secondCurrency);
			Assert.Equal(200, Var.totalScore);
			// The popup stays open right after paying and is gone half a second later.
			Assert.True(GameRun.IsOpen("OfferPopup"));
			run.Do("wait 0.5");
			Assert.False(GameRun.IsOpen("OfferPopup"));
			Assert.Equal("200", The.guiControl.primaryCurrencyText.text);
		}
	}

	[Fact]
	public void CoinOfferShortOfGemsTurnsToTheGemOffer()
	{
		using (GameRun run = new GameRun())
		{
			// With no gems, paying the coin offer turns the popup into the gem offer: 1600 gems,
			// paid for by a video.
			run.Do("wait 3", "send UpgradeEarnings Buy", "send OfferPopup PurchaseOffer", "send OfferPopup PurchaseOffer", "wait 0.5");
			string gems = run.Show();
			Assert.Contains("OfferPopup/Title----Text->宝石不足", gems);
			Assert.Contains("rewardAmountText----Text->1600", gems);
			Assert.Contains("rewardCostText----Text->观看获得", gems);
			run.Do("send OfferPopup PurchaseOffer", "send OfferPopup AddGem", "wait 1");
			// AddGem goes out as an Android bridge call, and the 1600 gems arrive afterwards.
			Assert.Contains("AndroidJavaObject.Call u3dToJava_msg 150", run.Output);
			Assert.Equal(1600, Var.secondCurrency);
			// Escape steps back from the gem offer to the coin offer rather than closing the
			// popup.
			run.Do("key Escape", "wait 0.5");
			Assert.Contains("OfferPopup/Title----Text->金币不足", run.Show());
			run.Do("send OfferPopup NoThanksButton");
			Assert.False(GameRun.IsOpen("OfferPopup"));
		}
	}

	[Fact]
	public void ShopSelectsBuysOrOffersGemsAndShowsPowers()
	{
		using (GameRun run = new GameRun())
		{
			// Boat 1 costs more gems than the player has, so the shop opens the gem offer.
			run.Do("wait 3", "send GuiControl OpenShopButton", "send Shop SelectBoat 1");
			Assert.False(GameRun.IsOpen("MainScreen"));
			Assert.Contains("OfferPopup/Title----Text->宝石不足", run.Show());
			run.Do("send OfferPopup NoThanksButton", "send GuiControl AddSecondCurrencyCheat", "send Shop SelectBoat 1");
			// This is the cheat's 1000 gems less the boat's 200.
			Assert.Equal(800, Var.secondCurrency);
			Assert.Equal("Speedboat", The.player.currentSkin.name);
			Var.boughtShips.Add("Speedster");
			run.Do("send Shop SelectBoat 2");
			string shop = run.Show();
			Assert.Contains("Shop/shipTitleText----Text->SPEEDSTER", shop);
			// Selecting an owned boat shows its title and power lines and makes it the selected
			// ship.
			Assert.Contains("Shop/Power0/descriptionText----Text->Boost +20%", shop);
			Assert.Contains("Shop/Power2/descriptionText----Text->Lucky Find chance 100%", shop);
			Assert.Equal("Speedster", Var.selectedShipName);
			run.Do("send GuiControl CloseShopButton");
			Assert.True(GameRun.IsOpen("MainScreen"));
			Assert.False(GameRun.IsOpen("Shop"));
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void FollowBoatUnlocksOnlyWhenTheAppWasLeft(bool leave)
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3", "send GuiControl OpenShopButton", "wait 0.5", "send Shop SelectBoat 4");
			if (leave)
			{
				run.Do("pause", "resume");
			}
			run.Do("wait 1");
			Assert.Contains("OpenURL http://twitter.com", run.Output);
			Assert.Equal(leave ? "Tweety" : "Jetski4", Var.selectedShipName);
			Assert.Equal(leave, Var.boughtShips.Contains("Tweety"));
			Assert.True(The.shopMenu.scrollRect.interactable);
			// A later pause and resume must not get in the way: selecting boat 1 still opens the
			// offer.
			run.Do("pause", "resume", "wait 0.5", "send Shop SelectBoat 1", "wait 0.5");
			Assert.True(GameRun.IsOpen("OfferPopup"));
			// The first Escape closes the popup, and the second leaves the shop for the main
			// screen.
			run.Do("key Escape", "wait 0.5", "key Escape", "wait 0.5");
			Assert.True(GameRun.IsOpen("MainScreen"));
		}
	}

	[Fact]
	public void TriedBoatIsOfferedAfterItsRaceAndBoughtThroughTheStore()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3", "send GuiControl StartGame", "wait 1", "hit Player OBSTACLE", "wait 2");
			// Set after the first race so the results screen offers this boat to try.
			ShopMenu.tryBoat = "Speedster";
			run.Do("send GuiControl GameOverTryBoat", "wait 3");
			Assert.Equal("Speedster", The.player.currentSkin.name);
			Race(run);
			run.Do("send GuiControl CollectPoints false", "wait 3");
			Assert.True(GameRun.IsOpen("SpecialBoatPopup"));
			Assert.Contains("SpecialBoatPopup/titleText----Text->SPEEDSTER", run.Show());
			// A store purchase with the boat's product id closes the popup, returns to the main
			// screen and selects the boat.
			The.purchaser.ProcessPurchase(new PurchaseEventArgs(new Product("boat.speedster", ProductType.NonConsumable)));
			Assert.False(GameRun.IsOpen("SpecialBoatPopup"));
			Assert.True(GameRun.IsOpen("MainScreen"));
			Assert.Equal("Speedster", Var.selectedShipName);
		}
	}

	[Fact]
	public void ResultsBuyBoatOpensThePopupAndPaysGems()
	{
		using (GameRun run = new GameRun())
		{
			run.Do(Tutorial);
			Var.secondCurrency = 300;
			Race(run);
			run.Do("send GuiControl GameOverBuyBoat", "wait 0.5");
			Assert.Contains("SpecialBoatPopup/priceText----Text->200", run.Show());
			// Read after the race so the check covers only the 200 the purchase takes.
			int gems = Var.secondCurrency;
			run.Do("send SpecialBoatPopup BuyButton");
			Assert.Equal(gems - 200, Var.secondCurrency);
			Assert.Equal("Speedboat", Var.selectedShipName);
			Assert.False(GameRun.IsOpen("SpecialBoatPopup"));
			Assert.True(GameRun.IsOpen("GameOver"));
		}
	}

	[Fact]
	public void ReachedChallengeUnlocksTheBoatAndShowsItBeforeTheReload()
	{
		using (GameRun run = new GameRun())
		{
			run.Do(Tutorial);
			Var.totalFlips = 8;
			// With perfect landings on, holding through the ramp jump adds flips to the 8 set
			// above, and FlipMaster is unlocked during the race itself.
			Race(run, "send GuiControl TogglePerfectCheat true", "hit Player RAMP", "hold", "wait 2", "release");
			Assert.Contains("FlipMaster", Var.boughtShips);
			run.Do("send GuiControl CollectPoints false", "wait 3");
			Assert.True(GameRun.IsOpen("ChallengeCompletePopup"));
			// Closing the boat popup with true leaves FlipMaster on the player once the main
			// screen is back.
			run.Do("send GuiControl CloseBoatPopup true", "send GuiControl CloseChallengeCompletePopup false", "wait 3");
			Assert.True(GameRun.IsOpen("MainScreen"));
			Assert.Equal("FlipMaster", The.player.currentSkin.name);
		}
	}

	[Fact]
	public void StoreCardsPayByPurchaseVideoAndTimedGems()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3", "send GuiControl OpenStoreButton");
			Assert.False(GameRun.IsOpen("MainScreen"));
			string store = run.Show();
			Assert.Contains("CardAd/Price----Text->观看获得", store);
			Assert.Contains("CardTimed/Price----Text->免费", store);
			// CardTimed is clicked twice but pays once; the ad and timed cards together give 25
			// gems.
			run.Do("send CardAd Click", "send CardTimed Click", "send CardTimed Click", "wait 3");
			Assert.Equal(25, Var.secondCurrency);
			// The timed card now counts down from just under four hours.
			Assert.Contains("CardTimed/Price----Text->03:59:5", run.Show());
			run.Do("send CardPurchase Click");
			// The gem pack adds 500 gems and 1000 coins.
			The.purchaser.ProcessPurchase(new PurchaseEventArgs(new Product("gems.pack", ProductType.Consumable)));
			Assert.Equal(525, Var.secondCurrency);
			Assert.Equal(1000, Var.totalScore);
		}
	}

	[Fact]
	public void VideoGemsAndLuckyFindsCountPerDayAndTimedGemsComeBack()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3");
			Var.gemsForAdsToday = Var.gemsForAdsDayMax;
			Var.secondCurrencyRecievedDaily = Var.maxDailySecondCurrency;
			// With both daily counters at their maximum, only 5 gems arrive and the ad card shows
			// its day-limit text.
			run.Do("send GuiControl OpenStoreButton", "send CardAd Click", "send CardTimed Click", "wait 3");
			Assert.Equal(5, Var.secondCurrency);
			Assert.Contains("CardAd/Price----Text->明天再来", run.Show());
			run.Do("key Escape", "send GuiControl Refresh");
			Assert.False(GameRun.Screen<MainMenu>("MainScreen").storeExclamationMark.activeSelf);
			// Backdates the timed gems by the full wait and moves lastDay back one, so the
			// relaunch sees a new day. The store mark then returns and both daily counters reset
			// to 0.
			PlayerPrefs.SetString("timedGemsTaken", DateTime.Now.AddHours(-Var.freeGemsWaitTime).ToBinary().ToString());
			Var.lastDay--;
			Var.SaveData();
			run.Launch();
			run.Do("wait 3");
			Assert.True(GameRun.Screen<MainMenu>("MainScreen").storeExclamationMark.activeSelf);
			Assert.Equal(0, Var.gemsForAdsToday);
			Assert.Equal(0, Var.secondCurrencyRecievedDaily);
		}
	}

	[Fact]
	public void LuckyFindPaysItsGemsOnceWithinTheDailyLimit()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3");
			Var.mysteryBoxChance = 100;
			// Leaves room for exactly 5 more gems today, so the lucky find pays 5.
			Var.secondCurrencyRecievedDaily = Var.maxDailySecondCurrency - 5;
			run.Do(Tutorial);
			Race(run, "hit Player BOX");
			Assert.True(GameRun.IsOpen("LuckyFind"));
			run.Do("send LuckyFind Collect");
			Assert.Equal(5, Var.secondCurrency);
			Assert.False(GameRun.IsOpen("LuckyFind"));
			run.Do("wait 1");
			CloseMissions(run);
			Assert.True(GameRun.IsOpen("GameOver"));
			run.Do("send GuiControl CollectPoints false", "wait 3");
			// The next race, without a box hit, shows no lucky find.
			Race(run);
			Assert.False(GameRun.IsOpen("LuckyFind"));
		}
	}
}
