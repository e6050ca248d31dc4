using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One upgrade in the main menu: shows its level and coin price, and its button buys the next level.
/// </summary>
public class UpgradeButton : MonoBehaviour
{
	public UpgradeType type;

	public Text levelText;

	public Text priceText;

	public void Refresh()
	{
		int level = GetLevel();
		levelText.text = "LVL " + level;
		priceText.text = Rennotra.Math.Math.GetNumberWithSuffix(Var.GetUpgradePrice(level), 2, false, Var.suffixSize, false);
	}

	/// <summary>
	/// The button's method. Short of coins, it offers the missing coins for gems instead: the amount
	/// is rounded up to two significant digits (1234 missing gives 1300, 87 gives 90) and costs one
	/// gem per Var.coinsConversionFactor coins, rounded up.
	/// </summary>
	public void Buy()
	{
		The.guiControl.ClickFeedback();
		int level = GetLevel();
		double price = Var.GetUpgradePrice(level);
		if (Var.totalScore >= price)
		{
			Var.totalScore -= price;
			SetLevel(level + 1);
			Var.timesUpgradedInLevel++;
			Var.SaveData();
			The.guiControl.Refresh();
			The.guiControl.LevelUpEffects();
		}
		else
		{
			double missing = price - Var.totalScore;
			double step = Math.Pow(10d, Math.Max(1d, Math.Floor(Math.Log10(missing)) - 1d));
			int amount = (int)(Math.Ceiling(missing / step) * step);
			int cost = (int)Math.Ceiling(amount / Var.coinsConversionFactor);
			The.guiControl.offerPopup.Setup(RewardType.primaryCurrency, amount, cost);
			MenuScreen.Open(The.guiControl.offerPopup);
		}
	}

	private int GetLevel()
	{
		switch (type)
		{
			case UpgradeType.FlipBoost:
				return Var.speedLevel;
			case UpgradeType.FuelCapacity:
				return Var.boostLevel;
			case UpgradeType.Earnings:
				return Var.earningLevel;
			default:
				return Var.offlinePointLevel;
		}
	}

	private void SetLevel(int level)
	{
		switch (type)
		{
			case UpgradeType.FlipBoost:
				Var.speedLevel = level;
				break;
			case UpgradeType.FuelCapacity:
				Var.boostLevel = level;
				break;
			case UpgradeType.Earnings:
				Var.earningLevel = level;
				break;
			default:
				Var.offlinePointLevel = level;
				break;
		}
	}
}
