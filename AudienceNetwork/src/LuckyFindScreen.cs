/*
 * Pays a gem reward from a mystery box. Open rolls it from minSecondReward to maxSecondReward
 * inclusive, the +1 because the int Range leaves out its upper bound, and doubles it with
 * luckyFindExtraGemsChance percent. Collect pays once per collected box, saves, flies up to 20
 * particles to the counter, closes and calls GameOver.
 */
using UnityEngine;
using UnityEngine.UI;

public class LuckyFindScreen : MenuScreen
{
	public Text rewardText;

	private int reward;

	public override void Open(bool useAnimation = true, bool setPreviousMenu = true)
	{
		base.Open(useAnimation, setPreviousMenu);
		reward = UnityEngine.Random.Range((int)Var.minSecondReward, Var.maxSecondReward + 1);
		// Example: a roll of 8 doubles to 16; with 6 left of today's allowance the next step cuts
		// it to 6.
		if (UnityEngine.Random.value * 100f < Var.luckyFindExtraGemsChance)
		{
			reward *= 2;
		}
		// What is left of the daily gem allowance caps the find; once it is used up the find pays 0.
		reward = System.Math.Max(0, System.Math.Min(reward, Var.maxDailySecondCurrency - Var.secondCurrencyRecievedDaily));
		rewardText.text = "+" + reward;
	}

	public void Collect()
	{
		if (!Var.mysteryBoxCollected)
		{
			return;
		}
		Var.mysteryBoxCollected = false;
		The.guiControl.ClickFeedback();
		Var.secondCurrency += reward;
		Var.secondCurrencyRecievedDaily += reward;
		Var.SaveData();
		The.guiControl.RefreshCurrency();
		if (reward > 0)
		{
			The.guiControl.StartCoroutine(The.guiControl.CoinFlyEffect(rewardText.transform.position, The.guiControl.secondaryCurrencyText.transform, false, System.Math.Min(reward, 20), CurrencyType.Secondary));
		}
		MenuScreen.Close(this, false, true);
		The.guiControl.GameOver(The.gameLogic.gameOverType, 0f);
	}
}
