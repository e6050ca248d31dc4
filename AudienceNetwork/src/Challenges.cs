/*
 * Turns the game's saved counters into challenge progress, challenge text and boat unlocks.
 * GetProgress reads either the per-set counter or the lifetime total for a challenge type, and
 * GetDescription builds the matching text from a target. CheckGameOverChallanges tests every skin
 * except daily-streak ones, and CheckPlaysDaysCompleteChallenges tests only the streak ones. Both
 * go through CheckUnlock, which compares lifetime progress with the skin's target, tells the shop
 * and queues the skin in unlockedShips. Awake registers the instance as The.challanges for other
 * scripts.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Progress of mission challenges and boat unlocks. Missions count from the start of the current
/// mission set (the per-set counters, zeroed by ResetChallenges); boat unlocks count over the
/// player's whole life (the *Total counters), except PlayDaysInARow, the current daily streak.
/// </summary>
public class Challenges : MonoBehaviour
{
	/// <summary>
	/// Boats unlocked and not yet shown; GuiControl.ShowUnlockedBoat takes them from the front.
	/// </summary>
	[HideInInspector]
	public List<ShipSkin> unlockedShips = new List<ShipSkin>();

	private void Awake()
	{
		The.challanges = this;
	}

	/// <summary>
	/// Mission progress: always the per-set counter, never the lifetime total.
	/// </summary>
	public static double GetProgress(ChallengeType type)
	{
		return GetProgress(type, false);
	}

	/// <summary>
	/// lifetime picks the *Total counter. The daily streak and the follow types read the same value
	/// either way; a follow type gives 1 when either of its two follow flags is set, else 0.
	/// Unknown types, None included, give 0. The result is a double so it compares directly with
	/// double targets.
	/// </summary>
	private static double GetProgress(ChallengeType type, bool lifetime)
	{
		switch (type)
		{
			case ChallengeType.Wins:
				return lifetime ? Var.timesWonTotal : Var.timesWon;
			case ChallengeType.TotalFlips:
				return lifetime ? Var.totalFlips : Var.flipCount;
			case ChallengeType.CoinsTotal:
				return lifetime ? Var.coinsEarnedTotal : Var.coinsEarned;
			case ChallengeType.CoinsOnTrack:
				return lifetime ? Var.coinsCollectedOnTrackTotal : Var.coinsCollectedOnTrack;
			case ChallengeType.CoinsFromFlips:
				return lifetime ? Var.coinsFromFlipsTotal : Var.coinsFromFlips;
			case ChallengeType.DoubleFlips:
				return lifetime ? Var.doubleFlipsTotal : Var.doubleFlips;
			case ChallengeType.TripleFlips:
				return lifetime ? Var.tripleFlipsTotal : Var.tripleFlips;
			case ChallengeType.Jumps:
				return lifetime ? Var.jumpsTotal : Var.jumps;
			case ChallengeType.WaveJumps:
				return lifetime ? Var.waveJumpsTotal : Var.waveJumps;
			case ChallengeType.RampJumps:
				return lifetime ? Var.rampJumpsTotal : Var.rampJumps;
			case ChallengeType.OvertakeOpponents:
				return lifetime ? Var.overtakesTotal : Var.overtakes;
			case ChallengeType.BumpOpponents:
				return lifetime ? Var.timesBumpedOppenentTotal : Var.timesBumpedOppenent;
			case ChallengeType.CollectXLuckyFinds:
				return lifetime ? Var.luckyFindCountTotal : Var.luckyFindCount;
			case ChallengeType.GetCrownsXTimes:
				return lifetime ? Var.crownRecievedTotal : Var.crownRecievedTimes;
			case ChallengeType.ReachFinishXTimes:
				return lifetime ? Var.timesFinishedTotal : Var.timesFinished;
			case ChallengeType.CrashOutXTimes:
				return lifetime ? Var.timesCrashedTotal : Var.timesCrashed;
			case ChallengeType.PlayDaysInARow:
				return Var.daysInARow;
			case ChallengeType.Instagram:
				return Rennotra.Math.Math.BoolToInt(Var.telbetorInstagramFollow || Var.rennotraInstagramFollow);
			case ChallengeType.Facebook:
				return Rennotra.Math.Math.BoolToInt(Var.telbetorFbFollow || Var.rennotraFbFollow);
			case ChallengeType.Twitter:
				return Rennotra.Math.Math.BoolToInt(Var.telbetorTwitterFollow || Var.rennotraTwitterFollow);
			default:
				return 0;
		}
	}

	public static string GetDescription(ChallengeType type, double target)
	{
		// Example: target 3 gives "Win 3 races" and target 1 gives "Win 1 race"; F0 shows the
		// target with no decimals.
		string n = target.ToString("F0");
		string s = target == 1 ? string.Empty : "s";
		switch (type)
		{
			case ChallengeType.Wins:
				return "Win " + n + " race" + s;
			case ChallengeType.TotalFlips:
				return "Do " + n + " flip" + s;
			case ChallengeType.CoinsTotal:
				return "Earn " + n + " coin" + s;
			case ChallengeType.CoinsOnTrack:
				return "Collect " + n + " coin" + s + " on the track";
			case ChallengeType.CoinsFromFlips:
				return "Earn " + n + " coin" + s + " from flips";
			case ChallengeType.DoubleFlips:
				return "Do " + n + " double flip" + s;
			case ChallengeType.TripleFlips:
				return "Do " + n + " triple flip" + s;
			case ChallengeType.Jumps:
				return "Jump " + n + " time" + s;
			case ChallengeType.WaveJumps:
				return "Jump off " + n + " wave" + s;
			case ChallengeType.RampJumps:
				return "Jump off " + n + " ramp" + s;
			case ChallengeType.OvertakeOpponents:
				return "Overtake " + n + " opponent" + s;
			case ChallengeType.BumpOpponents:
				return "Bump " + n + " opponent" + s;
			case ChallengeType.CollectXLuckyFinds:
				return "Collect " + n + " lucky find" + s;
			// Follow texts ignore the target.
			case ChallengeType.Instagram:
				return "Follow us on Instagram";
			case ChallengeType.Facebook:
				return "Like us on Facebook";
			case ChallengeType.Twitter:
				return "Follow us on Twitter";
			case ChallengeType.PlayDaysInARow:
				return "Play " + n + " day" + s + " in a row";
			case ChallengeType.GetCrownsXTimes:
				return "Get the crown " + n + " time" + s;
			case ChallengeType.ReachFinishXTimes:
				return "Reach the finish " + n + " time" + s;
			case ChallengeType.CrashOutXTimes:
				return "Crash out " + n + " time" + s;
			// Unknown types, None included, give an empty string.
			default:
				return string.Empty;
		}
	}

	/// <summary>
	/// Starts a new mission set. The lifetime totals and the daily streak are kept.
	/// </summary>
	public static void ResetChallenges()
	{
		Var.timesWon = 0;
		Var.flipCount = 0;
		Var.coinsEarned = 0;
		Var.coinsCollectedOnTrack = 0;
		Var.coinsFromFlips = 0;
		Var.doubleFlips = 0;
		Var.tripleFlips = 0;
		Var.jumps = 0;
		Var.waveJumps = 0;
		Var.rampJumps = 0;
		Var.overtakes = 0;
		Var.timesBumpedOppenent = 0;
		Var.luckyFindCount = 0;
		Var.crownRecievedTimes = 0;
		Var.timesFinished = 0;
		Var.timesCrashed = 0;
	}

	public void CheckGameOverChallanges()
	{
		// Streak skins are left out here and are checked by CheckPlaysDaysCompleteChallenges, so a
		// streak unlock happens only when that method runs.
		foreach (ShipSkin skin in The.gameLogic.shipSkins)
		{
			if (skin.challengeType != ChallengeType.PlayDaysInARow)
			{
				CheckUnlock(skin);
			}
		}
	}

	/// <summary>
	/// Only skins whose challenge is the daily streak.
	/// </summary>
	public void CheckPlaysDaysCompleteChallenges()
	{
		foreach (ShipSkin skin in The.gameLogic.shipSkins)
		{
			if (skin.challengeType == ChallengeType.PlayDaysInARow)
			{
				CheckUnlock(skin);
			}
		}
	}

	/// <summary>
	/// Follow challenges are left to the shop, which unlocks them when the player follows.
	/// </summary>
	private void CheckUnlock(ShipSkin skin)
	{
		ChallengeType type = skin.challengeType;
		if (type == ChallengeType.None || type == ChallengeType.Instagram || type == ChallengeType.Facebook || type == ChallengeType.Twitter)
		{
			return;
		}
		// A skin already bought or already queued is skipped, so each unlock is reported once
		// while it waits in unlockedShips. Lifetime totals count here, not the mission-set
		// counters: with a target of 50 and totalFlips at 52 the skin unlocks even if flipCount
		// was just reset to 0.
		if (!Var.boughtShips.Contains(skin.name) && !unlockedShips.Contains(skin) && GetProgress(type, true) >= skin.challengeTarget)
		{
			The.shopMenu.UnlockSkin(skin);
			unlockedShips.Add(skin);
		}
	}
}
