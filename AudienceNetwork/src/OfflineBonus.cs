/*
 * Tracks daily play streaks and resets daily counters on the first run of a new day. It pays coins
 * for time away, which can be doubled through a rewarded ad. The last session time is stored in
 * PlayerPrefs on pause, and the popup counts the reward into the total score.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class OfflineBonus : MonoBehaviour
{
	public Text pointsGained;

	private float pointsToGain;

	public Text doublePointsText;

	public Transform coinPosition;

	public Button doublePointsButton;

	[HideInInspector]
	public bool used;

    public OfflineBonus() {

	}

	private void Awake()
	{
		The.offlineBonus = this;
	}

	/// <summary>
	/// Runs at most once a day. Consecutive days extend the streak, a gap resets it to 1,
	/// and Dec 31 to Jan 1 also counts, using 366 when the stored year is a leap year. A same-year
	/// earlier day leaves the count unchanged.
	/// </summary>
	public void SetDaysInARow()
	{
		int initialDay = DateTime.Now.DayOfYear;
		if (initialDay == Var.lastDay && DateTime.Now.Year == Var.currentYear)
		{
			return;
		}
		// These daily counters are cleared only when the day or year differs from the stored one.
		Var.gemsForAdsToday = 0;
		Var.secondCurrencyRecievedDaily = 0;
		int year = DateTime.Now.Year;
		Debug.Log("current year: " + Var.currentYear);
		if (year == Var.currentYear)
		{
			if (initialDay == Var.lastDay + 1)
			{
				this.AddDayInARow();
			}
			if (initialDay > Var.lastDay + 1)
			{
				this.ResetDaysInARow();
			}
		}
		else
		{
			int lastDayOfStoredYear = 365;
			if (DateTime.IsLeapYear(Var.currentYear))
			{
				lastDayOfStoredYear = 366;
			}
			if (Var.lastDay == lastDayOfStoredYear && initialDay == 1)
			{
				this.AddDayInARow();
			}
			else
			{
				this.ResetDaysInARow();
			}
		}
		// The new date is stored only after the streak is worked out, because the checks above
		// need the previous day and year.
		Var.currentYear = year;
		Var.lastDay = initialDay;
		The.challanges.CheckPlaysDaysCompleteChallenges();
		Debug.Log("Current: " + initialDay + "Days in a row: " + Var.daysInARow);
		Var.SaveData();
	}

	private void ResetDaysInARow()
	{
		Var.daysInARow = 1;
	}

	private void AddDayInARow()
	{
		Var.daysInARow++;
	}

	private void AddOfflinePoints()
	{
		// A missing key gives -1, meaning no earlier session, and no bonus is paid.
		long lastSessionTime = long.Parse(PlayerPrefs.GetString("lastSessionTime", "-1"));
		if (lastSessionTime == -1L)
		{
			return;
		}
		// ToFileTime counts 100-nanosecond ticks, so dividing by 10,000,000 gives whole seconds
		// and dividing by 3600 gives hours, capped at 24. Example: 5400 s gives 1.5 h, and at 40
		// coins per hour that is 60 points.
		float hoursOffline = Mathf.Min(24f, (float)((DateTime.Now.ToFileTime() - lastSessionTime) / 10000000L) / 3600f);
		this.pointsToGain = (float)Mathf.RoundToInt(Var.GetOfflineCoinAmount() * hoursOffline);
		if (pointsToGain >= 1f)
		{
			pointsGained.text = Rennotra.Math.Math.GetNumberWithSuffix(pointsToGain, 1, false, Var.suffixSize, false);
			doublePointsText.text = Rennotra.Math.Math.GetNumberWithSuffix(pointsToGain * 2f, 1, false, Var.suffixSize, false);
			MenuScreen.Open("OfflineCoins", true);
			The.guiControl.EnableInteractivity();
			// The timestamp is reset only when a bonus is shown, so absences worth less than one
			// point add up until they are.
			PlayerPrefs.SetString("lastSessionTime", DateTime.Now.ToFileTime().ToString());
			PlayerPrefs.Save();
		}
		this.doublePointsButton.interactable = (Heyzap.HZIncentivizedAd.IsAvailable() && Var.adsEnabled && !Cheats.noAds);
	}

	public void ClosePopup()
	{
		if (this.used)
		{
			return;
		}
		The.guiControl.ClickFeedback();
		this.used = true;
		The.guiControl.Refresh();
		// The used flag blocks repeat taps while the sequence runs.
		base.StartCoroutine(this.CloseSequence());
	}

	private IEnumerator CloseSequence()
	{
		// Coin particles are capped at 30, whatever the reward.
		The.guiControl.StartCoroutine(The.guiControl.CoinFlyEffect(this.coinPosition.position, The.guiControl.primaryCurencyImage.transform, false, (int)Mathf.Min(30f, this.pointsToGain), CurrencyType.Primary, true));
		float i = 0f;
		double startPoints = Var.totalScore;
		double endPoints = Var.totalScore + (int)this.pointsToGain;
		yield return new WaitForSeconds(1f);
		while (i < 1f)
		{
			// Runs on unscaled time for about 0.925 s. Lerp clamps at 1, so the total ends exactly
			// at endPoints.
			i += Time.unscaledDeltaTime / 0.925f;
			Var.totalScore = (int)Mathf.Lerp((float)startPoints, (float)endPoints, i);
			this.pointsGained.text = Rennotra.Math.Math.GetNumberWithSuffix((int)Mathf.Lerp(this.pointsToGain, 0f, i), 1, false, Var.suffixSize, false);
			The.guiControl.Refresh();
			yield return null;
		}

        MenuScreen.Close("OfflineCoins", false, true);
    }

	public void DoublePointsButton()
	{
		Debug.Log("Double: Started");
		if (this.used)
		{
			return;
		}
		if (!Cheats.noAds)
		{
			Ads.ShowRewardedAd(adType.offlineDouble);
		}
		else
		{
			this.AddDoublePoints();
		}
	}

	public void AddDoublePoints()
	{
		// Clears used so that ClosePopup, which returns early when used is set, runs again. The
		// reward is doubled first, for example from 60 to 120.
		this.used = false;
		this.pointsToGain += (int)this.pointsToGain;
		this.ClosePopup();
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		// Saving on pause gives AddOfflinePoints the start of the time away.
		if (pauseStatus)
		{
			PlayerPrefs.SetString("lastSessionTime", DateTime.Now.ToFileTime().ToString());
			Var.SaveData();
		}
	}
}
