/*
 * Builds the inactive Canvas root with GuiControl, OfflineBonus and every menu screen and popup,
 * and returns it for Build to activate. Each screen is a child made by Screen, with its labels and
 * buttons placed beneath it. Btn hooks clicks to GuiControl, the screen itself, Purchaser or
 * OfflineBonus. Within each section, Put places named fields first and Fill runs last, so only
 * fields that are still null get generic placeholders. The code reads the static prefab data, so
 * BuildPrefabs must already have run.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class GameScene
{
	/// <summary>
	/// fullMenu sets autoOrder: true for the seven full screens and false for the eleven popups.
	/// </summary>
	private static T Screen<T>(Transform parent, string name, bool fullMenu) where T : MenuScreen
	{
		T screen = Add<T>(parent, name);
		screen.autoOrder = fullMenu;
		screen.gameObject.AddComponent<Animator>();
		return screen;
	}

	/// <summary>
	/// The label starts out showing the key itself, and LocalizedText is given the same key.
	/// </summary>
	private static void Localized(Transform parent, string name, string key)
	{
		Label(parent, name, key).gameObject.AddComponent<LocalizedText>().key = key;
	}

	private static GameObject BuildCanvas(Purchaser purchaser, Camera camera)
	{
		GameObject canvas = Root("Canvas");
		Transform c = canvas.transform;
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<Nut_>();
		OfflineBonus bonus = canvas.AddComponent<OfflineBonus>();
		GuiControl gui = Add<GuiControl>(c, "GuiControl");
		Transform g = gui.transform;
		gui.mainCanvas = canvas.GetComponent<Canvas>();
		gui.currencyParticle = particle;
		// skins[1] is the Speedboat skin from BuildPrefabs.
		gui.testSkin = skins[1];

		MainMenu main = Screen<MainMenu>(g, "MainScreen", true);
		// MainScreen is the only screen built with open set.
		main.open = true;
		MenuScreen inGame = Screen<MenuScreen>(g, "InGame", true);
		MenuScreen over = Screen<MenuScreen>(g, "GameOver", true);
		StoreScreen store = Screen<StoreScreen>(g, "Store", true);
		ShopMenu shop = Screen<ShopMenu>(g, "Shop", true);
		MissionScreen mission = Screen<MissionScreen>(g, "MissionScreen", true);
		OptionsMenu options = Screen<OptionsMenu>(g, "Options", true);
		LuckyFindScreen lucky = Screen<LuckyFindScreen>(g, "LuckyFind", false);
		MenuScreen unlocked = Screen<MenuScreen>(g, "ChallengeCompletePopup", false);
		DuckyPopup ducky = Screen<DuckyPopup>(g, "SpecialBoatPopup", false);
		OfferPopup offer = Screen<OfferPopup>(g, "OfferPopup", false);
		MenuScreen blocker = Screen<MenuScreen>(g, "IntegrationLoading", false);
		MenuScreen error = Screen<MenuScreen>(g, "ErrorPopup", false);
		MenuScreen exit = Screen<MenuScreen>(g, "ExitPopup", false);
		MenuScreen revive = Screen<MenuScreen>(g, "RevivePopup", false);
		RateUs rate = Screen<RateUs>(g, "RateUs", false);
		MenuScreen offline = Screen<MenuScreen>(g, "OfflineCoins", false);
		MenuScreen power = Screen<MenuScreen>(g, "PowerUpPopup", false);

		// Main menu.
		Transform m = main.transform;
		gui.playButton = Btn(m, "PlayButton", "PLAY", gui, "StartGame").gameObject;
		Btn(m, "MissionsButton", "MISSIONS", gui, "OpenMissionButton");
		Btn(m, "BoatsButton", "BOATS", gui, "OpenShopButton");
		Btn(m, "SettingsButton", "SETTINGS", gui, "OpenOptionsButton");
		// A null label leaves out the Text child, so these buttons carry no text.
		Btn(m, "UnsinkableButton", null, gui, "UnsinkablePopupButton");
		Btn(m, "TwitterButton", null, gui, "TwitterButton");
		Transform board = Go(m, "LeaderboardHolder").transform;
		Btn(board, "LeaderboardButton", null, gui, "ShowLeaderboard");
		Btn(board, "LoginButton", null, gui, "GoogleLogin");
		Btn(Go(m, "StoreButtonHolder").transform, "StoreButton", null, gui, "OpenStoreButton");
		// These two fields are placed on the main screen here; otherwise the final Fill(gui, g)
		// would put them under GuiControl.
		Put(gui, m, "stageText", "offlineCoinsPerH");
		Fill(main, m);
		string[] upgradeLabels = { "FLIP BOOST", "FUEL", "COIN VALUE", "OFFLINE EARNINGS" };
		// Each title is looked up by (int)type, so every UpgradeType value must lie in 0 to 3; a
		// type with value 0 is titled "FLIP BOOST".
		foreach (UpgradeType type in Enum.GetValues(typeof(UpgradeType)))
		{
			UpgradeButton upgrade = Add<UpgradeButton>(m, "Upgrade" + type);
			upgrade.type = type;
			upgrade.gameObject.AddComponent<Button>().onClick.AddPersistentListener(upgrade, "Buy");
			Label(upgrade.transform, "Title", upgradeLabels[(int)type]);
			Fill(upgrade, upgrade.transform);
		}

		// In game.
		Transform i = inGame.transform;
		Text position = Label(i, "RacePosition", "1st");
		position.gameObject.AddComponent<Animator>();
		gui.racePositionText = position;
		Label(i, "PositionLabel", "POSITION");
		gui.followPopup = Add<CanvasGroup>(i, "FollowPopup");
		gui.followPopup.gameObject.AddComponent<Image>();
		gui.followPopupText = Label(gui.followPopup.transform, "FollowText", "");
		gui.perfectText = Label(i, "PerfectText", "");
		gui.perfectText.gameObject.AddComponent<CanvasGroup>();
		gui.tutorialUI = Go(i, "TutorialUI");

		// Results.
		Transform o = over.transform;
		// The holder fields have to exist before the following lines, which parent further fields
		// under gameOverCrashedHolder and the other holders and would otherwise read null.
		Put(gui, o, "GameOverTitle", "GameOverDistance", "GameOverTotalScore", "gameOverContents", "gameOverCrashedHolder", "gameOverPlaceHolder", "gameOverFirstPlaceHolder", "gameOverTutorialHolder", "gameOverSmallButtonHolder", "gameOverCoinStart", "gameOverDoubleCoinStart");
		Put(gui, gui.gameOverCrashedHolder.transform, "gameOverCrashDesc");
		Put(gui, gui.gameOverPlaceHolder.transform, "GameOverSimplePlaceDesc");
		Put(gui, gui.gameOverFirstPlaceHolder.transform, "GameOverFirstPlaceDesc");
		Label(gui.gameOverFirstPlaceHolder.transform, "Unlocked", "NEW TRACK UNLOCKED!");
		Label(gui.gameOverTutorialHolder.transform, "Reward", "Reward");
		// Clicking this button passes false to CollectPoints, the same call Ads makes after a
		// try-boat video.
		gui.GameOverPointsButton = Btn(o, "CollectButton", "COLLECT", gui, "CollectPoints", false);
		gui.GameOverDoubleButton = Btn(o, "DoubleButton", null, gui, "DoublePoints");
		Put(gui, gui.GameOverDoubleButton.transform, "GameOverDoubleText", "gameOverDoubleCoinIcon");
		gui.gameOverRemoveAdsButton = Btn(o, "RemoveAdsButton", null, purchaser, "BuyRemoveAds");
		gui.gameOverBuyBoatButton = Btn(o, "BuyBoatButton", null, gui, "GameOverBuyBoat").gameObject;
		Put(gui, gui.gameOverBuyBoatButton.transform, "gameOverBuyBoatName", "gameOverBuyCost", "gameOverBuyButtonGraphicsHolder");
		gui.gameOverTryBoatButton = Btn(o, "TryBoatButton", null, gui, "GameOverTryBoat").gameObject;
		Put(gui, gui.gameOverTryBoatButton.transform, "gameOverTryBoatName", "gameOverTryButtonGraphicsHolder");
		gui.gameOverGemsForAdsButton = Btn(o, "GemsForAdsButton", null, gui, "GemsForAds").gameObject;
		gui.gameOverGemsForFollowButton = Btn(o, "GemsForFollowButton", null, gui, "GemsForFollow").gameObject;
		Transform small = gui.gameOverSmallButtonHolder.transform;
		gui.gameOverLeaderboardsButton = Btn(small, "LeaderboardsButton", null, gui, "ShowLeaderboard");
		gui.gameOverTwitterButton = Btn(small, "TwitterButton", null, gui, "TwitterButton");
		gui.gameOverSocialButton = Add<Button>(small, "SocialButton");
		gui.GameOverDistance.text = "1st";

		// Store and shop.
		store.regularOffers = offers;
		foreach (OfferData data in offers)
		{
			// Each card is named after its button type: CardPurchase, CardAd and CardTimed for the
			// three offers.
			StoreCard card = Add<StoreCard>(store.transform, "Card" + data.buttonType);
			card.offer = data;
			card.priceText = Label(card.transform, "Price", "BUY");
			card.gameObject.AddComponent<Button>().onClick.AddPersistentListener(card, "Click");
		}
		Btn(store.transform, "BackButton", null, store, "Back");
		Transform s = shop.transform;
		shop.gemOffers = new[] { gemOffer };
		shop.scrollRect = Add<ShopScroll>(s, "Boats");
		// Button n passes n to SelectBoat, so the buttons follow the skins order: Boat0 is JET SKI
		// and Boat2 is SPEEDSTER.
		for (int n = 0; n < skins.Length; n++)
		{
			Btn(shop.scrollRect.transform, "Boat" + n, skins[n].shipTitle, shop, "SelectBoat", n);
		}
		shop.powerDescriptions = new PowerDescription[3];
		for (int n = 0; n < 3; n++)
		{
			shop.powerDescriptions[n] = Add<PowerDescription>(s, "Power" + n);
			Fill(shop.powerDescriptions[n], shop.powerDescriptions[n].transform);
		}
		Label(s, "Title", "BOAT COLLECTION");
		Btn(s, "CloseButton", null, gui, "CloseShopButton");
		// Fill creates unlockEffect as a blank child, and it is hidden right after so it starts
		// off.
		Fill(shop, s);
		shop.unlockEffect.SetActive(false);

		// Missions.
		Transform ms = mission.transform;
		mission.titleText = Label(ms, "Title", "TODAY'S MISSIONS");
		mission.backButton = Btn(ms, "BackButton", null, gui, "CloseMissionButton");
		// This button passes false to CloseChallengeCompletePopup, as the two boat popup buttons
		// below also do.
		mission.closeButton = Btn(ms, "CloseButton", null, gui, "CloseChallengeCompletePopup", false);
		mission.closeButton.gameObject.AddComponent<Animator>();
		mission.closeButtonText = Label(mission.closeButton.transform, "Text", "OK");
		mission.curve = Rennotra.Math.Curves.CreateLinearCurve();
		mission.missionHolder = Add<RectTransform>(ms, "MissionHolder");
		mission.missionTemplate = Add<MissionObjectUI>(ms, "MissionTemplate");
		// The template is deactivated before Fill and the size line work on its children;
		// distanceFillArea is a Fill placeholder that is given a 400 by 20 size.
		mission.missionTemplate.gameObject.SetActive(false);
		Label(mission.missionTemplate.transform, "RewardLabel", "Reward");
		Fill(mission.missionTemplate, mission.missionTemplate.transform);
		mission.missionTemplate.distanceFillArea.sizeDelta = new Vector2(400f, 20f);
		// Fill runs after the fields above are set, so it only adds what is still null, including
		// allCompleteEffect, which is hidden on the next line.
		Fill(mission, ms);
		mission.allCompleteEffect.SetActive(false);

		// Options.
		Transform op = options.transform;
		Label(op, "Title", "SETTINGS");
		options.soundButton = Btn(op, "SoundButton", "SOUND", options, "SoundButton");
		options.vibrationButton = Btn(op, "VibrationButton", "VIBRATION", options, "VibrateButton");
		options.removeAdsButton = Btn(op, "RemoveAdsButton", null, purchaser, "BuyRemoveAds");
		options.sensitivityText = Label(op, "SensitivityText", "Sensitivity");
		Btn(op, "RestoreButton", "RESTORE PURCHASES", purchaser, "RestorePurchases");
		// The privacy button's text is a localized label with key privacy_policy, placed under the
		// button.
		Localized(Btn(op, "PrivacyButton", null, gui, "ShowPrivacyInfo").transform, "Text", "privacy_policy");
		Btn(op, "CloseButton", null, gui, "CloseOptionsButton");
		Fill(options, op);

		// Popups.
		lucky.rewardText = Label(lucky.transform, "Reward", "");
		Label(lucky.transform, "Title", "LUCKY FIND!");
		Btn(lucky.transform, "CollectButton", "COLLECT", lucky, "Collect");
		Transform u = unlocked.transform;
		unlocked.gameObject.AddComponent<CanvasGroup>();
		Label(u, "Title", "BOAT COLLECTION");
		Put(gui, u, "challangeCompleteShipPos");
		// Each of the two buttons calls CloseBoatPopup first (true on EquipButton, false on
		// CloseButton) and then CloseChallengeCompletePopup with false, in the order the listeners
		// are added.
		Button equip = Btn(u, "EquipButton", "OK", gui, "CloseBoatPopup", true);
		equip.onClick.AddPersistentListener(gui, "CloseChallengeCompletePopup", false);
		Button keep = Btn(u, "CloseButton", "No, Thanks", gui, "CloseBoatPopup", false);
		keep.onClick.AddPersistentListener(gui, "CloseChallengeCompletePopup", false);
		ducky.gameObject.AddComponent<CanvasGroup>();
		ducky.shipSkin = Add<ShopObject>(ducky.transform, "Boat");
		Btn(ducky.transform, "BuyButton", "BUY NOW?", ducky, "BuyButton");
		Btn(ducky.transform, "CloseButton", "No, Thanks", ducky, "CloseButton");
		Fill(ducky, ducky.transform);
		offer.titleText = Label(offer.transform, "Title", "NOT ENOUGH COINS");
		Label(offer.transform, "Subtitle", "BUY MORE?");
		// buttonImage is an Image added to the purchase button's own object.
		offer.buttonImage = Btn(offer.transform, "PurchaseButton", null, offer, "PurchaseOffer").gameObject.AddComponent<Image>();
		Btn(offer.transform, "NoThanksButton", "No, Thanks", offer, "NoThanksButton");
		offer.fadeCurve = Rennotra.Math.Curves.CreateLinearCurve();
		Fill(offer, offer.transform);
		Put(gui, blocker.transform, "integrationBlockerText");
		Put(gui, error.transform, "errorText");
		Btn(error.transform, "OkButton", "OK", purchaser, "CloseErrorPopup");
		Localized(exit.transform, "Question", "exit_question");
		Btn(exit.transform, "YesButton", null, gui, "CloseGame");
		Btn(exit.transform, "NoButton", "No, Thanks", gui, "CancelQuit");
		Put(gui, revive.transform, "reviveBar");
		Btn(revive.transform, "ReviveButton", null, gui, "RevivePlayer");
		Btn(revive.transform, "NoThanksButton", "No, Thanks", gui, "CancelRevive");
		// Star n passes n to StarClick, so Star0 sends 0 and Star4 sends 4, and rate.stars[n]
		// holds that button's Image and Animator.
		rate.stars = new RateUs.Star[5];
		for (int n = 0; n < 5; n++)
		{
			Button star = Btn(rate.transform, "Star" + n, null, rate, "StarClick", n);
			rate.stars[n] = new RateUs.Star { icon = star.gameObject.AddComponent<Image>(), animator = star.gameObject.AddComponent<Animator>() };
		}
		// cancelButton holds a CanvasGroup added to the cancel button's object, not the Button
		// itself.
		rate.cancelButton = Btn(rate.transform, "CancelButton", null, rate, "CloseMenu").gameObject.AddComponent<CanvasGroup>();
		Btn(rate.transform, "RateButton", null, rate, "OpenStore");
		Localized(rate.transform, "Title", "rate_us");
		Fill(rate, rate.transform);
		Transform off = offline.transform;
		// These bonus fields go on the OfflineCoins popup, and Fill(bonus, c) at the end puts any
		// other null fields under the canvas.
		Put(bonus, off, "pointsGained", "doublePointsText", "coinPosition");
		bonus.doublePointsButton = Btn(off, "DoubleButton", null, bonus, "DoublePointsButton");
		Btn(off, "CollectButton", "COLLECT", bonus, "ClosePopup");
		Btn(power.transform, "CloseButton", "OK", gui, "CloseUnsinkablePopup");

		// Canvas furniture: currency, loading screen, distance bar, effects.
		GameObject top = Go(c, "TopPanel");
		gui.topPanel = top;
		gui.currencyAnimator = top.AddComponent<Animator>();
		// Program.Show reads both currency texts from these fields.
		Put(gui, top.transform, "primaryCurrencyText", "secondaryCurrencyText", "primaryCurencyImage", "SecondaryCurrencyImage");
		gui.loadingScreen = Go(c, "LoadingScreen");
		gui.loadingScreen.AddComponent<CanvasGroup>();
		RectTransform barBack = Add<RectTransform>(gui.loadingScreen.transform, "BarBack");
		barBack.sizeDelta = new Vector2(500f, 30f);
		// Bar sits inside BarBack, a 500 by 30 rectangle.
		gui.loadingBar = Add<RectTransform>(barBack, "Bar");
		gui.progressBarAnimator = Add<Animator>(c, "ProgressBar");
		gui.distanceFillArea = Add<RectTransform>(gui.progressBarAnimator.transform, "DistanceFillArea");
		gui.distanceFillArea.sizeDelta = new Vector2(500f, 20f);
		Put(gui, gui.distanceFillArea, "distanceSlider", "bestPositionRect");
		CoinAddEffect coins = Add<CoinAddEffect>(c, "CoinAddEffect");
		// Deactivated right after creation, so the components added below do not wake while they
		// are wired; DestroyAfterTime is given a time of 1.5.
		coins.gameObject.SetActive(false);
		coins.anim = coins.gameObject.AddComponent<Animator>();
		coins.text = Label(coins.transform, "Text", "");
		coins.worldToCanvasRect = coins.gameObject.AddComponent<WorldToCanvasRect>();
		coins.worldToCanvasRect.worldCamera = camera;
		coins.gameObject.AddComponent<DestroyAfterTime>().time = 1.5f;
		gui.coinAddEffect = coins;
		gui.levelUpEffect = Add<GameEffect>(c, "LevelUpEffect");
		gui.levelUpEffect.gameObject.SetActive(false);
		gui.screenFlash = Add<Image>(c, "ScreenFlash");
		gui.screenFlash.gameObject.SetActive(false);
		gui.screenFlashCurve = new AnimationCurve();
		// Three keys give 0 at time 0, 1 at 0.5 and 0 again at 1, so the flash peaks halfway.
		gui.screenFlashCurve.AddKey(new Keyframe(0f, 0f));
		gui.screenFlashCurve.AddKey(new Keyframe(0.5f, 1f));
		gui.screenFlashCurve.AddKey(new Keyframe(1f, 0f));
		gui.fuelGradient = new Gradient();
		// The colour runs from red at 0 to green at 1, with alpha 1 throughout.
		gui.fuelGradient.SetKeys(new[] { new GradientColorKey(Color.red, 0f), new GradientColorKey(Color.green, 1f) }, new[] { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) });
		Go(c, "EULA");
		Put(gui, g, "debugMenu", "debugConsole");
		Put(gui, gui.debugConsole.transform, "debugConsloeText");
		// Selects every public GuiControl field whose name starts with debug, except GameObject
		// fields such as debugMenu and debugConsole and except debugConsloeText. These go under
		// the debug menu together with disableAdsToggle and gdprState.
		string[] debugFields = typeof(GuiControl).GetFields().Where(f => f.Name.StartsWith("debug") && f.FieldType != typeof(GameObject) && f.Name != "debugConsloeText").Select(f => f.Name).ToArray();
		Put(gui, gui.debugMenu.transform, debugFields.Concat(new[] { "disableAdsToggle", "gdprState" }).ToArray());
		// Runs after every Put above so those fields keep their screens; anything in GuiControl
		// that is still null lands under GuiControl itself.
		Fill(gui, g);
		// Hidden after all their children are placed, before the canvas root is activated.
		gui.debugMenu.SetActive(false);
		gui.debugConsole.SetActive(false);
		Fill(bonus, c);
		return canvas;
	}
}
