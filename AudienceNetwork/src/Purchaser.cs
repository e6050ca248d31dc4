/*
 * Connects the game to Unity IAP and receives the store's asynchronous callbacks. It registers
 * itself as The.purchaser and builds a product catalog from the remove-ads product, the real-money
 * boat skins and the store offers. Each buy method checks connectivity, shows a blocker and stores
 * bonus coins, gems and a fly-effect origin in static fields, then asks the store controller to
 * start the purchase. ProcessPurchase later reads those fields to grant currency, removes ads or
 * unlocks a boat, and forwards the parsed receipt for transaction reporting. A second buy started
 * before the first completes overwrites the pending bonuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Analytics;

public class Purchaser : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// Every buy method sets this to false. When it is true, ProcessPurchase does not show the "Ads
	/// removed" popup.
	/// </summary>
	bool restoring;
	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider;

	//You must Implement each platform's product ID the same as the Product ID you setup in your IAP Catalog.
	public static string kProductIDConsumable =     "consumable";           // General consumable
	public static string kProductIDNonConsumable =  "gardenix.flippyrace.noads";    // Remove advertisements
	public static string kProductIDSubscription =   "subscription";
	public static string  androidConsumable = "gardenix.flippyrace.noads";
	public static string  iOSNonConsumable = "gardenix.flippyrace.noads";
	private static string kProductNameAppleSubscription =  "com.unity3d.subscription.new";    // Apple test subscription ID
	private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";    // Google Play store test subscription ID

	/// <summary>
	/// Product ids registered in InitializePurchasing. BuyBoat refuses ids that are not in
	/// boatStrings, and ProcessPurchase uses boatStrings to recognise boat purchases.
	/// </summary>
	static List<string> boatStrings;
	static List<string> consumables;
	/// <summary>
	/// Set by the buy methods and read by ProcessPurchase, which resets each amount to zero after
	/// granting it.
	/// </summary>
	static int bonusCoins;
	static int bonusGems;
	static Transform currencyOrigin;

#region Unity defaults

	void Awake()
	{
		// Registered in Awake, before any Start runs, so other objects can start purchases through
		// The.purchaser.
		The.purchaser = this;
	}

	void Start() 
	{
		InitializePurchasing();
	}

#endregion

#region Initial setup

	public void InitializePurchasing() 
	{
        // Returns early once the store references exist, so a repeated call doesn't rebuild the id
        // lists or initialize again.
        if (IsInitialized())
			return;

		boatStrings = new List<string>();
		consumables = new List<string>();

		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // The remove-ads id is replaced with the Android id before it is registered, so the buy
        // calls and the ProcessPurchase comparisons all use that value.
        kProductIDNonConsumable = androidConsumable;

        builder.AddProduct (kProductIDNonConsumable, ProductType.NonConsumable);

        //Add all boat inapps
		foreach(ShipSkin skin in The.gameLogic.shipSkins)
		{
			// Only skins flagged for real currency become store products. Their Android ids are
			// also kept so ProcessPurchase can map a purchase back to its skin.
			if(skin.buyForRealCurrency)
			{
				builder.AddProduct(skin.androidPurchaseString, ProductType.NonConsumable);
				boatStrings.Add(skin.androidPurchaseString);
			}
		}

        //Add all offer consumables
		foreach(OfferData offer in The.guiControl.storeMenu.regularOffers)
		{
			builder.AddProduct(offer.purchaseIdAndroid, ProductType.Consumable);
			consumables.Add(offer.purchaseIdAndroid);
		}
		
		// Initialization is asynchronous and its result arrives in OnInitialized or
		// OnInitializeFailed. Until then IsInitialized is false and buys show the error popup.
		UnityPurchasing.Initialize (this, builder);
	}
		
	private bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

#endregion

#region Buy methods

	public void BuyConsumable()
	{
		BuyProductID(kProductIDNonConsumable);
	}

	public void BuyRemoveAds()
	{
        The.guiControl.DisableInteractivity();
        // Calls the three-parameter overload with no bonuses, after UI interaction has been
        // disabled; ShowError enables it again.
        BuyRemoveAds(0, 0, null);
	}

	/// <summary>
	/// The parameters shadow the static bonus fields, which is why the assignments below qualify
	/// them with Purchaser.
	/// </summary>
	public void BuyRemoveAds(int bonusCoins = 0, int bonusGems = 0, Transform gemSource = null)
	{        
		// When Var.adsEnabled is false, ads are already removed, so the purchase is refused.
		if(!Var.adsEnabled)
		{
			ShowError("Already purchased");
			return;
		}

			
		if(!The.guiControl.CheckInternetConnection())
		{
			ShowError();
			return;
		}

		The.guiControl.ShowBlocker("Contacting Store..");


		restoring = false;
		
		// A null source keeps the previous origin instead of clearing it.
		if(gemSource != null) currencyOrigin = gemSource;

		if(!IsInitialized())
		{
			ShowError();
		}


		Purchaser.bonusCoins = bonusCoins;
		Purchaser.bonusGems = bonusGems;
        BuyProductID(kProductIDNonConsumable);
	}


	public void BuyBoat(string boatID, int bonusCoins = 0, int bonusGems = 0, Transform gemSource = null)
	{

		if(!The.guiControl.CheckInternetConnection())
		{
			ShowError();
			return;
		}

		// Ids that were not registered as real-money boats are ignored silently, before any
		// blocker is shown.
		if(!boatStrings.Contains(boatID)) return;

		The.guiControl.ShowBlocker("Contacting Store..");


		restoring = false;

		if(gemSource != null) currencyOrigin = gemSource;

		if(!IsInitialized())
		{
			ShowError();
		}


		Purchaser.bonusCoins = bonusCoins;
		Purchaser.bonusGems = bonusGems;

		BuyProductID(boatID);
	}


	public void BuyConsumable(string consumableID, int bonusCoins = 0, int bonusGems = 0, Transform gemSource = null)
	{
        if (!The.guiControl.CheckInternetConnection()) {
			ShowError();
			return;
		}

		The.guiControl.ShowBlocker("Contacting Store..");

		restoring = false;

		if(gemSource != null) currencyOrigin = gemSource;

		if(!IsInitialized())
		{
			ShowError();
		}

		Purchaser.bonusCoins = bonusCoins;
		Purchaser.bonusGems = bonusGems;

        Debug.LogError("currency origin 1: " + currencyOrigin);
		BuyProductID(consumableID);
        Debug.LogError("currency origin 2: " + currencyOrigin);
	}

	public void BuySubscription()
	{
		BuyProductID(kProductIDSubscription);
	}

	// Show no internet connection error
	public void ShowError(string errorMessage = "Could not connect")
	{
		// Any exception from the UI calls is swallowed, so the error path itself cannot throw.
		try{
			The.guiControl.errorText.text = "暂未开放";
			MenuScreen.Open("ErrorPopup", true);
			The.guiControl.EnableInteractivity();
		}catch{}
	}
		
#endregion

#region Buy mechanism

	/// <summary>
	/// Returns the store's localized price string. It returns null when the store is not ready or
	/// the lookup throws, for example when the id has no product.
	/// </summary>
	public string GetPrice(string productID)
	{
		if(!IsInitialized())
		{
			return null;
		}

		try{
			Product product = m_StoreController.products.WithID(productID);
			string price = (product.metadata.localizedPriceString);

			return price;
		}
		catch
		{
			return null;
		}
	}

	/// <summary>
	/// Only starts the purchase; the outcome arrives later in ProcessPurchase or OnPurchaseFailed.
	/// A missing or unavailable product shows the error popup instead.
	/// </summary>
	void BuyProductID(string productId)
	{
		// If Purchasing has been initialized ...
		if (IsInitialized())
		{
			// ... look up the Product reference with the general product identifier and the Purchasing system's products collection.
			Product product = m_StoreController.products.WithID(productId);

			// If the look up found a product for this device's store and that product is ready to be sold ... 
			if (product != null && product.availableToPurchase)
			{
				// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
				m_StoreController.InitiatePurchase(product);
				The.guiControl.ShowBlocker("Contacting Store..");
			}
			else
			{
				ShowError("Purchase not completed");
				Debug.Log ("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		// Otherwise ...
		else
		{
			ShowError();
			// ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or retrying initiailization.
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}

	public void RestorePurchases()
	{
        Debug.Log("Nut_____ExitGame");
        // Does not call the store. It passes "98" and this object's name to gmTerminator.
        gmTerminator.gm.lz_gmst_SendMessageToJava("98", this.gameObject.name, "null");
    }

#region On initialize (callbacks)	
    // Called when Unity IAP is ready to make purchases.
    public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
        // If closing the loading screen throws, the error is ignored so the references below are
        // still stored.
        try{MenuScreen.Close("IntegrationLoading", false, true);}catch{}
        Debug.Log("OnInitialized: PASS");
		// Purchasing has succeeded initializing. Collect our Purchasing references.
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;	
	}

	// Called when Unity IAP encounters an unrecoverable initialization error.
	//
	// Note that this will not be called if Internet is unavailable; Unity IAP
	// will attempt initialization until it becomes available.
	public void OnInitializeFailed (InitializationFailureReason error)
	{
		Debug.Log ("OnInitializeFailed InitializationFailureReason:" + error);
		// Every failure reason is only logged here; no retry happens and no UI is shown.
		switch (error) 
		{
			case InitializationFailureReason.AppNotKnown: 
				break;
			case InitializationFailureReason.NoProductsAvailable:
				break;
			case InitializationFailureReason.PurchasingUnavailable: 
				break;
		}
	}
#endregion

	// Called when a purchase successfully completes
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
	{
        try{MenuScreen.Close("IntegrationLoading", false, true);}catch{}

		Debug.LogError("currency origin 3: " + currencyOrigin);

		// Entered for the remove-ads product, or for any product while
		// Var.remove_ads_with_purchase is set.
		if(string.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal) || Var.remove_ads_with_purchase)
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

			// The confirmation appears only for a direct purchase of the remove-ads product (not a
			// restore) while ads were still on. The check runs before adsEnabled is cleared on the
			// next line.
			if(!restoring && Var.adsEnabled && string.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
				NativePopups.ShowMessagePopup("Ads removed", "Transaction successful");

            Var.adsEnabled = false;

			if(The.guiControl.storeMenu.open)
				The.guiControl.storeMenu.Refresh();


            // Banner removal, saving and the options-menu updates are wrapped so a failure there
            // doesn't stop the boat and bonus handling below.
            try{
				Heyzap.HZBannerAd.Destroy();
				Var.SaveData();
				if(Var.tutorialCompleted)
				{
					The.guiControl.GameOverRemoveAdsPurchased.SetActive(true);
				
					if(The.optionsMenu != null)
					{
						The.optionsMenu.removeAdsButton.interactable = Var.adsEnabled;
						The.optionsMenu.removeAdsInactive.SetActive(!Var.adsEnabled);
					}
				}
			}catch{}


		}

		// Boat purchases are matched against the ids registered at initialization. The skin with
		// the same Android id is then unlocked, passing the localized price for analytics.
		if(boatStrings.Contains(args.purchasedProduct.definition.id))
		{
			foreach(ShipSkin skin in The.gameLogic.shipSkins)
			{
				if(skin.androidPurchaseString.Equals(args.purchasedProduct.definition.id))
				{
					UnlockBoughtBoat(skin, (float)args.purchasedProduct.metadata.localizedPrice, args.purchasedProduct.definition.id);
					break;
				}
			}

			if(MenuScreen.activeScreen == MenuScreen.GetByName("SpecialBoatPopup"))
			{
				The.guiControl.specialBoatPopup.CompletePurchase();
			}

			// When the purchase came from the store menu, the store closes and the main screen
			// opens.
			if(The.guiControl.storeMenu.open)
			{
                The.guiControl.storeMenu.Close(true);
				MenuScreen.Open(The.guiControl.mainScreen);


			}
		}

        try
        {
		// bonusGems here is the static field set by the buy method. The gems are added at once;
		// after 0.8 s the label counts up over 1.2 s from the old total to the new one. For
		// example, 100 gems plus a bonus of 50 animates from 100 to 150.
		if(bonusGems != 0)
		{
			int bonusAmount = bonusGems;

			Var.secondCurrency += bonusAmount;

			if(currencyOrigin)
			{
				try{
				StartCoroutine(The.guiControl.CoinFlyEffect(
					currencyOrigin.position,
					The.guiControl.secondaryCurrencyText.transform,
					false,
					20, 
					CurrencyType.Secondary,
					true));
				LeanTween.delayedCall(0.8f, () => {
					LeanTween.value(this.gameObject, val => The.guiControl.secondaryCurrencyText.text = Rennotra.Math.Math.GetNumberWithSuffix(val, 2, false, Var.suffixSize, false), (float)(Var.secondCurrency - bonusAmount), (float)Var.secondCurrency, 1.2f).setEaseOutQuad();
				});
				}catch{
					// If starting the fly effect throws, the label is refreshed directly instead.
					The.guiControl.RefreshCurrency();
					Debug.LogError("gem fly coroutine error");
				}
			}
			else
				The.guiControl.RefreshCurrency(); 

			// An open offer popup is dismissed 2.2 s later, after the count-up has finished.
			if(The.guiControl.offerPopup.open)
				LeanTween.delayedCall(2.2f, () => {The.guiControl.offerPopup.Back();});

			if(The.guiControl.storeMenu.open)
				The.guiControl.storeMenu.Refresh();

			// Reset so that a later purchase without bonuses grants nothing extra.
			bonusGems = 0;
		}

		if(bonusCoins != 0)
		{
			int bonusAmount = bonusCoins;

			Var.totalScore += bonusAmount;

			if(currencyOrigin)
			{
				StartCoroutine(The.guiControl.CoinFlyEffect(
					currencyOrigin.position,
					The.guiControl.primaryCurrencyText.transform,
					false,
					20, 
					CurrencyType.Primary,
					true));
				LeanTween.delayedCall(0.8f, () => {
					// Var.totalScore is cast to int before the bonus is subtracted, so the
					// count-up starts at the whole-number old score.
					LeanTween.value(this.gameObject, val => The.guiControl.primaryCurrencyText.text = Rennotra.Math.Math.GetNumberWithSuffix(val, 2, false, Var.suffixSize, false), (float)((int)Var.totalScore - bonusAmount), (float)(int)Var.totalScore, 1.2f).setEaseOutQuad();

				});
			}
			else
				The.guiControl.RefreshCurrency();

			bonusCoins = 0;
		}



        // The receipt is a JSON object whose Payload field is itself JSON holding the Google Play
        // purchase json and signature. These are reported through CompletedAndroidPurchase with a
        // quantity of 1.
        double price = decimal.ToDouble(args.purchasedProduct.metadata.localizedPrice);
        string CurrencyCode = args.purchasedProduct.metadata.isoCurrencyCode;

        Dictionary<string, object> dict = MiniJson.JsonDecode(args.purchasedProduct.receipt) as Dictionary<string, object>;
        // A receipt that is not a JSON object skips reporting, but the purchase is still
        // completed.
        if (dict == null) {
            return PurchaseProcessingResult.Complete;
        }
        string payload = (string)dict["Payload"];
        string ProductId = args.purchasedProduct.definition.id;

        Dictionary<string, object> dict2 = MiniJson.JsonDecode(payload) as Dictionary<string, object>;
        string Receipt = (string)dict2["json"]; //google
        string Signature = (string)dict2["signature"];//google

        CompletedAndroidPurchase(ProductId, CurrencyCode, 1, price, Receipt, Signature);
        } catch (Exception ex) { Debug.LogError("currency: " + ex.Message); }

		// Complete is returned even if the block above threw. This tells Unity IAP the purchase
		// has been fully processed, so it is not delivered again.
		return PurchaseProcessingResult.Complete;
	}


	/// <summary>
	/// Grants the skin through the shop menu. The unlock effect, ship info and player skin update
	/// only after the tutorial; the analytics transaction and the save always run.
	/// </summary>
	public void UnlockBoughtBoat(ShipSkin skin, float price, string id) {
		The.shopMenu.BuySkin(skin, false);

		if(Var.tutorialCompleted && skin != null)
		{
			The.shopMenu.ShowUnlockEffect();
			The.shopMenu.RefreshShipInfo();
			The.player.SetSkin(skin);
		}

		AnalyticsEvent.IAPTransaction("boughtDucky", price, id, null, null, null);
		Var.SaveData();
	}

	// Called when a purchase failsz.
	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
		// Cancelled, duplicate and unknown failures only close the loading screen; every other
		// reason shows the error popup.
		if(failureReason != PurchaseFailureReason.UserCancelled && failureReason != PurchaseFailureReason.DuplicateTransaction && failureReason != PurchaseFailureReason.Unknown)
			ShowError("Purchase not completed");
		else
			MenuScreen.Close("IntegrationLoading", false, true);
	}

	public void CloseErrorPopup()
	{
        MenuScreen.Close("IntegrationLoading", false, true);
        MenuScreen.Close("ErrorPopup", false, true);
	}

	/// <summary>
	/// Reports the purchase using the API key from Ads. The Android form sends the receipt and
	/// signature, with no transaction id.
	/// </summary>
	static void CompletedAndroidPurchase(string ProductId, string CurrencyCode, int Quantity, double UnitPrice, string Receipt, string Signature)
	{
        BaseTenjin instance = Tenjin.getInstance(Ads.TenjinApiKey);
        instance.Transaction(ProductId, CurrencyCode, Quantity, UnitPrice, null, Receipt, Signature);
	}

	/// <summary>
	/// The iOS form sends a transaction id and receipt, with no signature.
	/// </summary>
	static void CompletedIosPurchase(string ProductId, string CurrencyCode, int Quantity, double UnitPrice, string TransactionId, string Receipt)
	{
        BaseTenjin instance = Tenjin.getInstance(Ads.TenjinApiKey);
        instance.Transaction(ProductId, CurrencyCode, Quantity, UnitPrice, TransactionId, Receipt, null);
	}

    /// <summary>
    /// On success the loading screen closes and a blocker shows. After 1.5 s of real time,
    /// unaffected by time scale, ShowError displays its popup and re-enables interaction. A false
    /// result does nothing.
    /// </summary>
    void OnRestoreResult(bool result) {
        if (result) {
            MenuScreen.Close("IntegrationLoading", false, true);
            The.guiControl.ShowBlocker("Restoring purchases");
            LeanTween.delayedCall(1.5f, () => ShowError("Purchases restored")).setUseEstimatedTime(true);
        }
    }

	static void CloseOfferPopup(){  The.guiControl.offerPopup.Back(); }

#endregion
}
