/*
 * Runs a popup that sells coins for gems or offers a gem reward obtained through a native Java
 * call. Setup stores the offer and Refresh draws it. PurchaseOffer either spends gems and animates
 * the coin gain, asks the native side for gems that arrive through AddGem, or, when gems fall
 * short, remembers the coin offer and crossfades to the shop's first gem offer. Back restores a
 * remembered offer before it closes the popup. canClick blocks input during fades, payments and
 * closing.
 */
using Rennotra.Math;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OfferPopup : MenuScreen
{
	public Text titleText;

	public Image rewardTypeIcon;

	public Image buttonImage;

	public Text rewardAmountText;

	public GameObject gemPile;

	public GameObject coinPile;

	public Text rewardCostText;

	public GameObject rewardCostIcon;

	public CanvasGroup contentCanvasGroup;

	public AnimationCurve fadeCurve;

	private RewardType rewardType;

	private int rewardAmount;

	private int cost;

	private string offerString;

	private bool hasPrevOffer;

	private RewardType prevRewardType;

	private int prevRewardAmount;

	private int prevCost;

	private string prevOfferString;

	public Animator shineAnim;

	/// <summary>
	/// Open resets this flag, since a purchase or NoThanksButton leaves it false.
	/// </summary>
	private bool canClick = true;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public override void Open(bool useAnimation = true, bool setPreviousMenu = true)
	{
		base.Open(useAnimation, setPreviousMenu);
		canClick = true;
		The.guiControl.HideProgressBar();
		The.guiControl.ShowBackgroundFade(false);
	}

	public override void Back()
	{
		// After a swap to the gem offer, the first Back fades back to the coin offer and only a
		// later call closes the popup.
		if (hasPrevOffer)
		{
			StartCoroutine(ChangeOffer(prevRewardType, prevRewardAmount, prevCost, prevOfferString));
			hasPrevOffer = false;
		}
		else
		{
			// The progress bar hidden in Open comes back only when returning to the main screen.
			if (MenuScreen.currentMenu == The.guiControl.mainScreen)
			{
				The.guiControl.UnhideProgressBar();
			}
			The.guiControl.EnableInteractivity();
			base.Back();
		}
	}

	public void Setup(RewardType rewardType, int rewardAmount, int cost = 0, string offerString = "")
	{
		this.rewardType = rewardType;
		this.rewardAmount = rewardAmount;
		this.cost = cost;
		this.offerString = offerString;
		Refresh();
	}

	private void Refresh()
	{
		RewardType rewardType = this.rewardType;
		if (rewardType != RewardType.primaryCurrency)
		{
			if (rewardType == RewardType.secondCurrency)
			{
				titleText.text = "宝石不足";
				coinPile.SetActive(false);
				gemPile.SetActive(true);
				rewardTypeIcon.sprite = The.resources.sprites.gemIcon;
				rewardCostIcon.SetActive(false);
				string text = string.Empty;
				// Gem offers show the store price for the offer id; a null or blank price falls
				// back to a fixed label.
				text = The.purchaser.GetPrice(offerString);
				if (text == null || text.Trim() == string.Empty)
				{
					text = "观看获得";
				}
				rewardAmountText.text = rewardAmount.ToString();
				rewardCostText.text = text;
				buttonImage.sprite = The.resources.sprites.buttonGreen;
				The.guiControl.SetSpriteState(The.resources.sprites.buttonGreenPressed, buttonImage.GetComponent<Button>());
			}
		}
		else
		{
			titleText.text = "金币不足";
			coinPile.SetActive(true);
			gemPile.SetActive(false);
			rewardTypeIcon.sprite = The.resources.sprites.coinIcon;
			rewardCostIcon.SetActive(true);
			rewardAmountText.text = Rennotra.Math.Math.GetNumberWithSuffix(rewardAmount, 2, false, -1f, false);
			rewardCostText.text = Rennotra.Math.Math.GetNumberWithSuffix((float)cost, 2, false, Var.suffixSize, false);
			// Green marks an affordable coin offer; blue marks one whose button will swap to a gem
			// offer instead.
			if (Var.secondCurrency >= cost)
			{
				buttonImage.sprite = The.resources.sprites.buttonGreen;
				The.guiControl.SetSpriteState(The.resources.sprites.buttonGreenPressed, buttonImage.GetComponent<Button>());
			}
			else
			{
				buttonImage.sprite = The.resources.sprites.buttonBlue;
				The.guiControl.SetSpriteState(The.resources.sprites.buttonBluePressed, buttonImage.GetComponent<Button>());
			}
		}
		// Rebind restarts the optional shine animation for each newly drawn offer.
		if (shineAnim != null)
		{
			shineAnim.Rebind();
		}
	}

	public void PurchaseOffer()
	{
		if (!canClick)
		{
			return;
		}
		canClick = false;
		RewardType rewardType = this.rewardType;
		if (rewardType != RewardType.primaryCurrency)
		{
			if (rewardType != RewardType.secondCurrency)
			{
				return;
			}
			Debug.Log("Nut___看视频得宝石");
			// Sends a code plus this object's name and "AddGem" through the Java bridge; gems are
			// added only when AddGem runs.
			gmTerminator.gm.lz_gmst_SendMessageToJava("150", base.gameObject.name, "AddGem");
			canClick = true;
		}
		else if (Var.secondCurrency >= cost)
		{
			Debug.Log("Nut___得金币");
			// The cost is charged in gems here, while the reward itself is credited in
			// CoinFlyEffect.
			Var.secondCurrency -= cost;
			The.guiControl.RefreshCurrency();
			CoinFlyEffect();
		}
		else
		{
			// Saves the current offer so Back can return to it, then shows the first gem offer at
			// no cost with its Android purchase id.
			OfferData offerData = The.shopMenu.gemOffers[0];
			prevRewardType = this.rewardType;
			prevRewardAmount = rewardAmount;
			prevCost = cost;
			prevOfferString = offerString;
			hasPrevOffer = true;
			StartCoroutine(ChangeOffer(RewardType.secondCurrency, offerData.gems, 0, offerData.purchaseIdAndroid));
		}
	}

	public void NoThanksButton()
	{
		if (canClick)
		{
			// Clearing the saved offer makes Back close the popup rather than fade to the earlier
			// offer.
			hasPrevOffer = false;
			canClick = false;
			Back();
		}
	}

	private IEnumerator ChangeOffer(RewardType RewardType, int RewardAmount, int Cost = 0, string OfferString = "")
	{
		canClick = false;
		// t grows by five times deltaTime, so each fade takes about 0.2 seconds, and the content
		// is swapped while fully transparent.
		for (float t = 0f; t < 1f; t += Time.deltaTime * 5f)
		{
			contentCanvasGroup.alpha = 1f - fadeCurve.Evaluate(t);
			yield return null;
		}
		Setup(RewardType, RewardAmount, Cost, OfferString);
		for (float t = 0f; t < 1f; t += Time.deltaTime * 5f)
		{
			contentCanvasGroup.alpha = fadeCurve.Evaluate(t);
			yield return null;
		}
		canClick = true;
	}

	public void CoinFlyEffect()
	{
		Text target = The.guiControl.primaryCurrencyText;
		StartCoroutine(The.guiControl.CoinFlyEffect(coinPile.transform.position, target.transform, false, 20, CurrencyType.Primary, false));
		StoreCard.currentOffer = null;
		// The total is credited and saved at once, but the shown counter counts up from the old
		// total after 1 s for 1.2 s; the popup closes at 2.2 s, when the count ends.
		Var.totalScore += rewardAmount;
		LeanTween.delayedCall(1f, (Action)delegate
		{
			LeanTween.value(base.gameObject, delegate(float val)
			{
				target.text = Rennotra.Math.Math.GetNumberWithSuffix(val, 2, false, Var.suffixSize, false);
			}, (float)(Var.totalScore - rewardAmount), (float)Var.totalScore, 1.2f).setEaseOutQuad();
		});
		Var.SaveData();
		LeanTween.delayedCall(2.2f, (Action)delegate
		{
			Back();
		});
	}

	public void AddGem()
	{
		// A fixed amount, independent of rewardAmount; clicks reopen half a second later.
		Var.secondCurrency += 1600;
		The.guiControl.RefreshCurrency();
		The.guiControl.Refresh();
		LeanTween.delayedCall(0.5f, (Action)delegate
		{
			canClick = true;
		});
	}
}
