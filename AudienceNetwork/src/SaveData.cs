using System;
using System.Reflection;

/// <summary>
/// The save file's content: a copy of Var's saved fields, matched by name (each field here has a
/// Var field of the same name and type). The defaults are Var's own, because a reset writes a new
/// SaveData as it is. BinaryFormatter stores the field names: renaming one loses its saved value.
/// </summary>
[Serializable]
public class SaveData
{
	public int missionDate = 500;
	public int missionsSeen;

	public int lastDay;
	public int daysInARow;
	public int currentYear = 2018;
	public int secondCurrencyRecievedDaily;

	public int crownRecievedTimes;
	public int flipCount;
	public int timesWon;
	public int timesFinished;
	public int timesCrashed;
	public int coinsEarned;
	public int coinsCollectedOnTrack;
	public int coinsFromFlips;
	public int doubleFlips;
	public int tripleFlips;
	public int jumps;
	public int waveJumps;
	public int rampJumps;
	public int overtakes;
	public int timesBumpedOppenent;
	public int luckyFindCount;

	public int crownRecievedTotal;
	public int totalFlips;
	public int timesWonTotal;
	public int timesFinishedTotal;
	public int timesCrashedTotal;
	public int coinsEarnedTotal;
	public int coinsCollectedOnTrackTotal;
	public int coinsFromFlipsTotal;
	public int doubleFlipsTotal;
	public int tripleFlipsTotal;
	public int jumpsTotal;
	public int waveJumpsTotal;
	public int rampJumpsTotal;
	public int overtakesTotal;
	public int timesBumpedOppenentTotal;
	public int luckyFindCountTotal;

	public bool telbetorFbFollow;
	public bool telbetorInstagramFollow;
	public bool telbetorTwitterFollow;
	public bool rennotraFbFollow;
	public bool rennotraInstagramFollow;
	public bool rennotraTwitterFollow;

	public bool adsEnabled;
	public float controlSensitivity = 3300;

	public int bestRacePosition = 1000;
	public double bestTravelDistance;
	public double bestDistance;
	public int timesUpgradedInLevel;

	public bool needsRateUsPopup;
	public bool rateUsPopUpShown;

	public bool recievedUpdate2;
	public bool firstRunEver = true;
	public int lostRaceCount;
	public int gameCount;
	public int gemsForAdsToday;

	public string selectedShipName = Var.defaultAndroidShip;
	public bool tutorialCompleted;
	public int startingLevel;
	public double totalScore;
	public int secondCurrency;
	public int speedLevel = 1;
	public int boostLevel = 1;
	public int earningLevel = 1;
	public int offlinePointLevel = 1;

	public bool telbetorGdprOptIn;
	public bool needsSpecialBoatPopup;
	public string triedShipName;

	public int perfectLandingStreak;
	public int bestFlipsInRun;
	public double bestEndOfRunScore;
	public double totalDistance;

	public void CreateSaveData()
	{
		foreach (FieldInfo field in typeof(SaveData).GetFields())
		{
			field.SetValue(this, typeof(Var).GetField(field.Name).GetValue(null));
		}
	}

	public void ApplyData()
	{
		foreach (FieldInfo field in typeof(SaveData).GetFields())
		{
			typeof(Var).GetField(field.Name).SetValue(null, field.GetValue(this));
		}
	}
}
