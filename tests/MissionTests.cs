/*
 * Checks the daily mission set: a new set on a new day that is saved to MissionSave.dat in the
 * data folder, a fresh unsaved set when the file is gone or unreadable, challenge progress that
 * survives a restart, the mission screen's cards and countdown, and the rewards paid at race end.
 * Set lists each card's challenge and target so that a whole set compares as one string.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class MissionTests
{
	// A save after the tutorial, changed by set, then a launch on it.
	public static GameRun Saved(Action set)
	{
		GameRun run = new GameRun();
		Var.tutorialCompleted = true;
		set();
		Var.SaveData();
		run.Launch();
		// Lets the launch finish before the test goes on.
		run.Do("wait 3");
		return run;
	}

	private static string Set()
	{
		// The true argument includes inactive cards; each card gives "challenge target", joined by
		// commas.
		return string.Join(",", The.missionScreen.missionHolder.GetComponentsInChildren<MissionObjectUI>(true).Select(m => m.challenge + " " + m.challangeCompleteValue));
	}

	[Fact]
	public void NewDayMakesTheSetOfTheDayAndSavesIt()
	{
		// DayOfYear % 365 + 1 is never today: day 100 gives 101, and day 365 gives 1.
		using (GameRun run = Saved(() => { Var.missionDate = DateTime.Now.DayOfYear % 365 + 1; Var.missionsSeen = 2; Var.earningLevel = 11; Var.timesCrashed = 5; }))
		{
			Assert.EndsWith("CoinsFromFlips 200,CrashOutXTimes 3", Set());
			// The new day raises missionsSeen from 2 to 3, stores today's date and resets
			// timesCrashed to 0.
			Assert.Equal(new[] { 3, DateTime.Now.DayOfYear, 0 }, new[] { Var.missionsSeen, Var.missionDate, Var.timesCrashed });
			string set = Set();
			run.Launch();
			// A relaunch on the same day reads the same set back and does not count it again.
			Assert.Equal(set, Set());
			Assert.Equal(3, Var.missionsSeen);
		}
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void SameDayWithoutAReadableFileGivesAFreshSetUnsaved(bool garbage)
	{
		using (GameRun run = Saved(() => Var.missionsSeen = 3))
		{
			run.Do("send GuiControl CloseMissionButton", "wait 1", "send GuiControl StartGame", "wait 60");
			string file = run.dataPath + "/MissionSave.dat";
			// With the file deleted, and replaced by text when garbage is true, the next level
			// cannot read a saved set.
			File.Delete(file);
			if (garbage)
			{
				File.WriteAllText(file, "not a mission file");
			}
			run.Do("send GuiControl DebugSkipLevel", "wait 1");
			// The fresh set is the one asserted, missionsSeen drops to 0 and no file is written:
			// the file exists afterwards only when garbage put one there.
			Assert.Equal("TotalFlips 3,RampJumps 5,Wins 3", Set());
			Assert.Equal(0, Var.missionsSeen);
			Assert.Equal(garbage, File.Exists(file));
		}
	}

	[Fact]
	public void RaceProgressIsReadAndSurvivesARestart()
	{
		using (GameRun run = Saved(() => { }))
		{
			run.Do("send GuiControl CloseMissionButton", "wait 1", "send GuiControl StartGame", "wait 1", "hit Player RAMP", "wait 60");
			Assert.Equal(1, Challenges.GetProgress(ChallengeType.RampJumps));
			run.Launch();
			Assert.Equal(1, Challenges.GetProgress(ChallengeType.RampJumps));
			// The description puts the target into the text.
			Assert.Equal("Jump off 5 ramps", Challenges.GetDescription(ChallengeType.RampJumps, 5));
		}
	}

	[Fact]
	public void MissionButtonShowsTheCardsAndTheCountdown()
	{
		using (GameRun run = Saved(() => { }))
		{
			run.Do("send GuiControl CloseMissionButton", "send GuiControl OpenMissionButton", "wait 1");
			string screen = run.Show();
			Assert.Contains("missionDescription----Text->Do 3 flips", screen);
			Assert.Contains("completionPercent----Text->0/5", screen);
			Assert.Contains("rewardText----Text->30", screen);
			Assert.Contains("CloseButton/Text----Text->好的", screen);
			Assert.True(The.missionScreen.backButton.gameObject.activeSelf);
			string countdown = The.missionScreen.bottomText.text;
			Assert.StartsWith("新的任务即将刷新 ", countdown);
			// Over a second of real time passes as well as game time, so the countdown shows a new
			// value.
			Thread.Sleep(1100);
			run.Do("wait 1.1");
			Assert.NotEqual(countdown, The.missionScreen.bottomText.text);
			run.Do("send GuiControl CloseMissionButton");
			Assert.True(GameRun.IsOpen("MainScreen"));
			Assert.False(GameRun.IsOpen("MissionScreen"));
		}
	}

	[Fact]
	public void RaceEndAnimatesTheCardsAndPaysOnce()
	{
		using (GameRun run = Saved(() => { }))
		{
			// With two wins already, this race takes timesWon to 3.
			Var.timesWon = 2;
			run.Do("send GuiControl CloseMissionButton", "wait 1", "send GuiControl StartGame", "wait 60");
			Assert.True(GameRun.IsOpen("MissionScreen"));
			run.Do("wait 10");
			// After the card animation, 30 second-currency is paid and the label shows it.
			Assert.Equal(30, Var.secondCurrency);
			Assert.Equal("30", The.guiControl.secondaryCurrencyText.text);
			Assert.True(The.missionScreen.closeButton.gameObject.activeSelf);
			Assert.Equal("继续", The.missionScreen.closeButtonText.text);
			Assert.Contains("Audio coinExplosion", run.Output);
			run.Do("send GuiControl CloseChallengeCompletePopup false", "wait 3");
			Assert.True(GameRun.IsOpen("GameOver"));
			run.Do("send GuiControl CollectPoints false", "wait 3");
			Var.flipCount = 3;
			Var.rampJumps = 5;
			run.Do("send GuiControl StartGame", "wait 70");
			// After the second race the total is 60 and timesWon is 4, with every card complete.
			Assert.Equal(new[] { 60, 4 }, new[] { Var.secondCurrency, Var.timesWon });
			Assert.True(The.missionScreen.allCompleteEffect.activeSelf);
		}
	}
}
