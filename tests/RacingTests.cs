/*
 * Plays races after the tutorial and checks overtakes and the crown, the last-place bonus and
 * alternating tips, flips and coins on landing, crashes with and without revive, godmode, and the
 * Speedster's powers. Race writes the save, relaunches and starts the race; tests then send hits,
 * holds and waits, and read Var, the player and the UI text.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RacingTests
{
	// A race after the tutorial: the save says so and the game is launched again on it.
	private static GameRun Race(string boat = "Jetski4")
	{
		GameRun run = new GameRun();
		// Both cheats are cleared before the save and launch, so races run without them unless a
		// test turns one on.
		Cheats.godmode = Cheats.alwaysPerfect = false;
		Var.tutorialCompleted = true;
		Var.selectedShipName = boat;
		Var.SaveData();
		run.Launch();
		run.Do("wait 3", "send GuiControl StartGame", "wait 0.1");
		return run;
	}

	private static string Text(string name)
	{
		return Program.Find(name).GetComponent<Text>().text;
	}

	[Fact]
	public void PassingRacersCountsOvertakesAndCrownThenWins()
	{
		using (GameRun run = Race())
		{
			Assert.Equal("4th", Text("RacePosition"));
			Var.score = 0;
			// In 16 s the player passes all three bots, gets the crown once and reaches 1st place.
			run.Do("wait 16");
			Assert.Equal(3, Var.overtakes);
			Assert.Equal(1, Var.crownRecievedTimes);
			Assert.True(The.player.crown.activeSelf);
			Assert.Equal("1st", Text("RacePosition"));
			Assert.True(Program.Find("RacePosition").GetComponent<Animator>().GetBool("Flash"));
			run.Do("send GuiControl CloseChallengeCompletePopup False", "wait 1");
			Assert.Equal(GameOverType.WinRace, The.gameLogic.gameOverType);
			// Winning from a score of 0 leaves 100.
			Assert.Equal(100.0, Var.score);
			Assert.False(The.player.crown.activeSelf);
			Assert.Contains("Race won!", run.Output);
		}
	}

	[Theory]
	[InlineData(0, "赢得前进的竞赛")]
	[InlineData(1, "翻转越多，速度越快")]
	public void LosingGivesTheLastPlaceBonusAndAlternatesTheTip(int lostBefore, string tip)
	{
		using (GameRun run = Race())
		{
			Var.lostRaceCount = lostBefore;
			Var.score = 0;
			foreach (BotBoat bot in Object.FindObjectsOfType<BotBoat>())
			{
				// Moving every bot 250 units ahead leaves the player last.
				bot.transform.position += new Vector3(0f, 0f, 250f);
			}
			run.Do("wait 16", "send GuiControl CloseChallengeCompletePopup False", "wait 1");
			Assert.Equal(GameOverType.LoseRace, The.gameLogic.gameOverType);
			// A last place from a score of 0 leaves 20.
			Assert.Equal(20.0, Var.score);
			Assert.True(GameRun.IsOpen("GameOver"));
			// A lost-race count of 0 and of 1 gives the two different tips.
			Assert.Equal(tip, Text("GameOverSimplePlaceDesc"));
		}
	}

	// The boat leaves a small ramp (push 20) and is 1.6 s in the air, spinning 540 degrees a second while held.
	[Theory]
	[InlineData(1.3f, false, 1, 0, "超级空中")]
	[InlineData(0.75f, false, 1, 0, "空中翻转</size>")]
	[InlineData(0.75f, true, 1, 0, "超级空中")]
	[InlineData(1.4f, false, 2, 1, "空中翻转 x2")]
	public void LandingCountsFlipsAndPaysCoins(float hold, bool alwaysPerfect, int flips, int doubles, string text)
	{
		using (GameRun run = Race())
		{
			Cheats.alwaysPerfect = alwaysPerfect;
			Var.score = 0;
			run.Do("hit Player RAMP", "hold", "wait " + hold, "release", "wait 1");
			Assert.Equal(GameState.Gameplay, The.gameLogic.gameState);
			Assert.Equal(flips, Var.flipCount);
			Assert.Equal(flips, The.player.totalFlipCount);
			Assert.Equal(doubles, Var.doubleFlips);
			Assert.Equal(flips * 10.0, Var.score);
			Assert.Equal("+" + flips * 10, Object.FindObjectsOfType<CoinAddEffect>()[0].text.text);
			Assert.Contains(text, Text("PerfectText"));
			Cheats.alwaysPerfect = false;
		}
	}

	[Theory]
	[InlineData("hit Player RAMP,hold,wait 0.3,release,wait 2.5", "wait 0", "拖动以控制空中的船")]
	[InlineData("hit Player OBSTACLE,wait 1.5", "key Escape", "释放以停止翻转")]
	public void CrashOffersReviveThenShowsResultsWithTip(string crash, string then, string tip)
	{
		using (GameRun run = Race())
		{
			Var.score = 7;
			run.Do(crash.Split(','));
			// Either crash stops the boat, counts once and offers a revive.
			Assert.Equal(1, Var.timesCrashed);
			Assert.Equal(0f, The.player.speed);
			Assert.True(GameRun.IsOpen("RevivePopup"));
			// Both the "wait 0" row and the Escape row leave the revive popup closed after 6 s.
			run.Do(then, "wait 6");
			Assert.False(GameRun.IsOpen("RevivePopup"));
			run.Do("send GuiControl CloseChallengeCompletePopup False", "wait 1");
			Assert.True(GameRun.IsOpen("GameOver"));
			Assert.Equal(tip, Text("gameOverCrashDesc"));
			// The score of 7 from the race carries into totalScore.
			Assert.Equal(7.0, Var.totalScore);
		}
	}

	[Fact]
	public void GodmodeIgnoresObstaclesAndTheTutorialCrashesWithoutRevive()
	{
		using (GameRun run = Race())
		{
			Cheats.godmode = true;
			run.Do("hit Player OBSTACLE", "wait 1");
			Assert.Equal(GameState.Gameplay, The.gameLogic.gameState);
			Cheats.godmode = false;
		}
		// This run has no tutorial save, so the crash ends the race straight away with no revive
		// offer.
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3", "send GuiControl StartGame", "wait 1", "hit Player OBSTACLE", "wait 1.5");
			Assert.False(GameRun.IsOpen("RevivePopup"));
			Assert.True(GameRun.IsOpen("GameOver"));
		}
	}

	[Fact]
	public void ReviveRunsOnAndASecondCrashEndsTheRace()
	{
		using (GameRun run = Race())
		{
			run.Do("wait 1", "hit Player OBSTACLE", "wait 1.5");
			Assert.True(GameRun.IsOpen("RevivePopup"));
			run.Do("send GuiControl RevivePlayer");
			Assert.Contains("rewarded video shown", run.Output);
			float z = The.player.transform.position.z;
			run.Do("wait 1");
			Assert.False(GameRun.IsOpen("RevivePopup"));
			Assert.Equal(GameState.Gameplay, The.gameLogic.gameState);
			// After the revive the boat moves on more than 5 units within a second.
			Assert.True(The.player.transform.position.z > z + 5f);
			run.Do("hit Player OBSTACLE", "wait 1.5");
			// A second crash gets no revive and ends the race with the crash type.
			Assert.False(GameRun.IsOpen("RevivePopup"));
			Assert.Equal(GameOverType.Crash, The.gameLogic.gameOverType);
			Assert.Equal(2, Var.timesCrashed);
		}
	}

	[Fact]
	public void SpeedsterPowersGiveHeadStartBoostAndLuckyFind()
	{
		using (GameRun run = Race("Speedster"))
		{
			Assert.True(The.player.speed > 35f);
			Assert.True(The.player.boostParticles.activeSelf);
			Assert.Contains("Boost particles 2", run.Output);
			// Boost value 1 is 12, compared to 3 decimal places.
			Assert.Equal(12f, Var.GetBoostVal(1), 3);
			Assert.True(Var.mysteryBoxRun);
			// Hitting a box on a mystery-box run collects it.
			run.Do("hit Player BOX");
			Assert.True(Var.mysteryBoxCollected);
		}
	}
}
