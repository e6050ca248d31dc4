/*
 * Drives the game through scripted GameRun sessions and checks its core loop: loading on launch,
 * the daily streak, starting or refusing a race, the tutorial finish and its score, collecting
 * coins into a scene reload, doubling points, and relaunching into the missions screen. Each test
 * opens a GameRun in a using block and advances it with Do steps such as waits and sends to
 * GuiControl. It then reads shared game state through The and Var, or the run's captured Output.
 * Race is the common setup that ends on the tutorial's results screen, and several tests carry on
 * from there.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CoreLoopTests
{
	// The tutorial race, from launch to the results screen.
	private static GameRun Race()
	{
		GameRun run = new GameRun();
		// Waiting 3 seconds clears the loading, which the launch test shows is done by 2.5
		// seconds, and 20 more seconds reach the finish line.
		run.Do("wait 3", "send GuiControl StartGame", "wait 20");
		return run;
	}

	[Fact]
	public void LaunchLoadsThenOpensTheMainMenuWithTheStreakAndTheDefaultBoat()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 1");
			Assert.True(The.guiControl.loadingScreen.activeSelf);
			// One second in, the bar's right edge must still be far from its end, between -260 and
			// -230; by 2.5 seconds it must read 0.
			Assert.InRange(The.guiControl.loadingBar.offsetMax.x, -260f, -230f);
			run.Do("wait 1.5");
			Assert.False(The.guiControl.loadingScreen.activeSelf);
			Assert.Equal(0f, The.guiControl.loadingBar.offsetMax.x);
			Assert.Equal(1, Var.daysInARow);
			Assert.Equal(new[] { "Jetski4" }, Var.boughtShips);
			Assert.Equal("Jetski4", Var.selectedShipName);
			Assert.Equal(GameState.MainMenu, The.gameLogic.gameState);
			// A second launch on the same day must keep the streak at 1 and store today's day of
			// the year.
			run.Launch();
			Assert.Equal(1, Var.daysInARow);
			Assert.Equal(DateTime.Now.DayOfYear, Var.lastDay);
		}
	}

	// Run on 1 January, one day back crosses the year (day 366 after a leap year).
	[Theory]
	[InlineData(0, 5)]
	[InlineData(1, 6)]
	[InlineData(2, 1)]
	[InlineData(365, 1)]
	public void DailyStreakFollowsTheLastDayPlayed(int daysAgo, int streak)
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3");
			// The stored day and year come from the same date. A one-day gap grows the streak of 5
			// to 6, the same day keeps 5, and any longer gap resets it to 1.
			DateTime last = DateTime.Now.AddDays(-daysAgo);
			Var.lastDay = last.DayOfYear;
			Var.currentYear = last.Year;
			Var.daysInARow = 5;
			The.offlineBonus.SetDaysInARow();
			Assert.Equal(streak, Var.daysInARow);
		}
	}

	[Fact]
	public void StartGameRacesTheTutorialAlone()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3", "send GuiControl StartGame", "wait 2");
			Assert.Equal(GameState.Gameplay, The.gameLogic.gameState);
			Assert.True(GameRun.IsOpen("InGame"));
			// Starting a race must write this call with 100 to the output; StartGameIsRefused
			// checks that it is absent.
			Assert.Contains("AndroidJavaObject.Call u3dToJava_msg 100", run.Output);
			// Only the player races in the tutorial.
			Assert.Equal(new Pawn[] { The.player }, The.gameLogic.pawns);
			float z = The.player.transform.position.z;
			float width = The.guiControl.distanceFillArea.rect.width;
			// The slider's right edge should follow the distance covered: at z equal to half of
			// levelCompleteDistance minus 15, the expected offset is half of -width, within 1.5
			// units.
			float fill = Mathf.Lerp(-width, 0f, z / (Var.levelCompleteDistance - 15f));
			Assert.True(z > 10f);
			Assert.InRange(The.guiControl.distanceSlider.offsetMax.x, fill - 1.5f, fill + 1.5f);
			Assert.Equal("1st", The.guiControl.racePositionText.text);
		}
	}

	[Theory]
	[InlineData("OpenShopButton")]
	[InlineData("OpenStoreButton")]
	[InlineData("DisableInteractivity")]
	[InlineData("air")]
	[InlineData("gameOver")]
	public void StartGameIsRefused(string refusal)
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3");
			// Each case sets one blocking condition: the shop or store opened, interactivity
			// disabled, the player in the air, or the game already over. StartGame must then
			// neither open InGame nor write the Java call.
			if (refusal == "air")
			{
				The.player.inAir = true;
			}
			else if (refusal == "gameOver")
			{
				The.gameLogic.gameState = GameState.GameOver;
			}
			else
			{
				run.Do("send GuiControl " + refusal, "wait 0.5");
			}
			run.Do("send GuiControl StartGame", "wait 0.5");
			Assert.False(GameRun.IsOpen("InGame"));
			Assert.DoesNotContain("u3dToJava_msg", run.Output);
		}
	}

	[Fact]
	public void TheFinishWinsTheTutorialInFirstPlace()
	{
		using (GameRun run = Race())
		{
			Assert.Equal(GameOverType.WinRace, The.gameLogic.gameOverType);
			// The expected 105 is the 5 plus the first-place bonus of 100, checked to 3 decimals.
			// On a first run, totalScore equals it.
			Assert.Equal(5 + 100, Var.score, 3);
			Assert.Equal(Var.score, Var.totalScore, 3);
			Assert.True(GameRun.IsOpen("GameOver"));
			Assert.Equal("1st", The.guiControl.GameOverDistance.text);
			Assert.True(The.guiControl.gameOverTutorialHolder.activeSelf);
			Assert.Equal(1, Var.startingLevel);
			Assert.True(Var.tutorialCompleted);
		}
	}

	[Fact]
	public void PlacesPastTheBonusListTakeItsLastEntry()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3");
			// Position 6 lies past the bonus list, so its last entry, 20, is added to the same 5.
			The.player.racePosition = 6;
			The.guiControl.GameOver(GameOverType.LoseRace);
			Assert.Equal(5 + 20, Var.score, 3);
			Assert.Equal(Var.score, Var.totalScore, 3);
		}
	}

	[Fact]
	public void CollectingCountsTheCoinsInAndReloadsWithTheDailyMissions()
	{
		using (GameRun run = Race())
		{
			GuiControl before = The.guiControl;
			string missions = Path.Combine(run.dataPath, "MissionSave.dat");
			// Half a second after CollectPoints, coin particles must exist. At 1.7 seconds the
			// same GuiControl shows 105 in currency and 0 as the run total, with no mission file
			// yet. A second later the Game scene has reloaded with a new GuiControl, a missions
			// count of 1 and MissionSave.dat written.
			run.Do("send GuiControl CollectPoints false", "wait 0.5");
			Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<CurrencyParticle>());
			run.Do("wait 1.2");
			Assert.Same(before, The.guiControl);
			Assert.Equal("0", before.GameOverTotalScore.text);
			Assert.Equal("105", before.primaryCurrencyText.text);
			Assert.False(File.Exists(missions));
			run.Do("wait 1");
			Assert.NotSame(before, The.guiControl);
			Assert.Equal("Game", SceneManager.GetActiveScene().name);
			Assert.Equal(1, Var.missionsSeen);
			Assert.True(File.Exists(missions));
			Assert.True(GameRun.IsOpen("MainScreen"));
			Assert.Equal("105", The.guiControl.primaryCurrencyText.text);
		}
	}

	[Fact]
	public void ARunScoreBelowOneReloadsAtOnce()
	{
		using (GameRun run = Race())
		{
			GuiControl before = The.guiControl;
			// A score of 0.5 is below 1, so the reload must come within 0.3 seconds, without the
			// coin animation.
			Var.score = 0.5;
			run.Do("send GuiControl CollectPoints false", "wait 0.3");
			Assert.NotSame(before, The.guiControl);
		}
	}

	// Below half the floor of 50, the double pays the floor.
	[Theory]
	[InlineData(100f, 200)]
	[InlineData(10f, 50)]
	public void DoublePointsAfterTheTutorialPaysTheDoubleOnce(float firstPlaceBonus, int doubled)
	{
		using (GameRun run = Race())
		{
			// The second race earns only the first-place bonus, as the expected total of 105 plus
			// the bonus shows. Doubling turns 100 into 200, while 10 doubles to just 20 and is
			// raised to the floor of 50; the doubled value then takes the run's place in
			// totalScore.
			run.Do("send GuiControl CollectPoints false", "wait 3");
			The.gameLogic.placeBonuses[0] = firstPlaceBonus;
			run.Do("send GuiControl StartGame", "wait 1");
			// After the tutorial a race has four pawns, and all of them move within a second.
			Assert.Equal(4, The.gameLogic.pawns.Count);
			Assert.All(The.gameLogic.pawns, p => Assert.True(p.speed > 0f));
			// Thirty seconds finish the race, and the challenge popup must be closed before the
			// results screen counts as open.
			run.Do("wait 30", "send GuiControl CloseChallengeCompletePopup false", "wait 1");
			Assert.True(GameRun.IsOpen("GameOver"));
			Assert.Equal(105 + firstPlaceBonus, Var.totalScore, 3);
			// Two DoublePoints sends must show only one rewarded video.
			run.Do("send GuiControl DoublePoints", "send GuiControl DoublePoints", "wait 0.1");
			Assert.Single(Regex.Matches(run.Output, "rewarded video shown"));
			Assert.Equal(doubled, Var.score, 3);
			Assert.Equal(105 + doubled, Var.totalScore, 3);
			run.Do("wait 3");
			Assert.True(GameRun.IsOpen("MainScreen"));
			Assert.Equal((105 + doubled).ToString(), The.guiControl.primaryCurrencyText.text);
		}
	}

	[Fact]
	public void RelaunchAfterTheTutorialOpensTheUnfinishedMissionsFirst()
	{
		using (GameRun run = Race())
		{
			run.Do("send GuiControl CollectPoints false", "wait 3");
			// A relaunch on the saved data after the tutorial must open the missions screen rather
			// than the main screen, keeping the currency and the starting level.
			run.Launch();
			run.Do("wait 3");
			Assert.True(GameRun.IsOpen("MissionScreen"));
			Assert.False(GameRun.IsOpen("MainScreen"));
			Assert.Equal(105, Var.totalScore, 3);
			Assert.Equal(1, Var.startingLevel);
			Assert.Equal("105", The.guiControl.primaryCurrencyText.text);
		}
	}
}
