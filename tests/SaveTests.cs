/*
 * Checks what survives a relaunch: the binary save of Var, the shop and mission files, the older
 * PlayerPrefs keys read when no save exists, and a one-time migration. It also covers resets, the
 * debug menu and cheats, driven through GuiControl messages. Each test changes Var or files, then
 * calls Launch or sends commands through Do, and reads back Var, the files, the Show text or
 * Output.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests
{
	[Fact]
	public void SaveFileCarriesVarAcrossALaunch()
	{
		using (GameRun run = MissionTests.Saved(() => { }))
		{
			Var.totalScore = 1234;
			Var.secondCurrency = 56;
			Var.boostLevel = 4;
			Var.timesWon = 2;
			Var.telbetorTwitterFollow = true;
			Var.controlSensitivity = 2500;
			Var.bestDistance = 77.5;
			Var.rateUsPopUpShown = true;
			Var.SaveData();
			run.Launch();
			// totalScore comes back as a double and controlSensitivity as a float, so the boxed
			// expected values carry those types. tutorialCompleted and missionsSeen are expected
			// as well, although this test never sets them.
			Assert.Equal(new object[] { 1234d, 56, 4, 2, true, 2500f, 77.5, true, true, 1 },
				new object[] { Var.totalScore, Var.secondCurrency, Var.boostLevel, Var.timesWon, Var.telbetorTwitterFollow, Var.controlSensitivity, Var.bestDistance, Var.rateUsPopUpShown, Var.tutorialCompleted, Var.missionsSeen });
			// 1234 coins are shown in the suffix format, as 1.2K.
			Assert.Contains("coins 1.2", run.Show());
		}
	}

	/// <summary>
	/// Each row pairs an older PlayerPrefs key with the Var field it fills; only secondCurrency
	/// keeps its name.
	/// </summary>
	[Theory]
	[InlineData("fuelTankLevel", "boostLevel")]
	[InlineData("flipPointLevel", "earningLevel")]
	[InlineData("totalFlips", "flipCount")]
	[InlineData("secondCurrency", "secondCurrency")]
	public void WithoutASaveFileLoadDataTakesThePlayerPrefsKeys(string key, string field)
	{
		using (GameRun run = new GameRun(false))
		{
			PlayerPrefs.SetInt(key, 7);
			// Marks the update as received. The migration test below shows that a false flag
			// resets boats and flip records.
			Rennotra.Prefs.SetBool("recievedUpdate2", true);
			run.Launch();
			Assert.Equal(7, typeof(Var).GetField(field).GetValue(null));
			// Loading from the older keys also writes saveData.bin.
			Assert.True(File.Exists(run.dataPath + "/saveData.bin"));
		}
	}

	[Fact]
	public void ShopAndMissionFilesKeepBoatsAndMissions()
	{
		using (GameRun run = MissionTests.Saved(() => { }))
		{
			Var.boughtShips.Add("Speedboat");
			Var.SaveShopData();
			run.Launch();
			// Jetski4 is in the list from the start, and the added boat follows it.
			Assert.Equal(new[] { "Jetski4", "Speedboat" }, Var.boughtShips);
			Assert.Equal(new[] { ChallengeType.TotalFlips, ChallengeType.RampJumps, ChallengeType.Wins }, System.Array.ConvertAll(Var.LoadMissionData().missions, m => m.challenge));
			// Without the shop file, the list falls back to Jetski4 alone.
			File.Delete(run.dataPath + "/ShopSave.dat");
			run.Launch();
			Assert.Equal(new[] { "Jetski4" }, Var.boughtShips);
		}
	}

	[Fact]
	public void MigrationResetsBoatsAndFlipRecordsOnce()
	{
		using (GameRun run = new GameRun())
		{
			// The false flag makes the next launch reset boats and bestFlipsInRun. The second
			// launch keeps the newly saved boat, so the reset runs once.
			Var.recievedUpdate2 = false;
			Var.bestFlipsInRun = 7;
			Var.boughtShips.Add("Speedboat");
			Var.SaveShopData();
			Var.SaveData();
			run.Launch();
			Assert.Equal(new[] { "Jetski4" }, Var.boughtShips);
			Assert.Equal(0, Var.bestFlipsInRun);
			Var.boughtShips.Add("Speedboat");
			Var.SaveShopData();
			run.Launch();
			Assert.Equal(new[] { "Jetski4", "Speedboat" }, Var.boughtShips);
		}
	}

	[Fact]
	public void RemoteSettingsWithoutAServerLeaveValuesAsTheyWere()
	{
		using (GameRun run = new GameRun())
		{
			Var.gemsForAd = 33;
			Var.AdRule_tryBoatPercentage = 0.25f;
			// Nine seconds pass with no server reply, and the values set here must stay as they
			// are.
			run.Do("wait 9");
			Assert.Equal(33, Var.gemsForAd);
			Assert.Equal(0.25f, Var.AdRule_tryBoatPercentage);
		}
	}

	[Fact]
	public void ResetProgressReloadsAFreshGame()
	{
		using (GameRun run = MissionTests.Saved(() => { Var.totalScore = 500; Var.secondCurrency = 40; Var.speedLevel = 3; }))
		{
			Var.boughtShips.Add("Speedboat");
			Var.SaveShopData();
			// Writes filler content so the test can see that the reset deletes the file.
			File.WriteAllText(run.dataPath + "/challenges.bin", "old");
			PlayerPrefs.SetInt("speedLevel", 3);
			run.Do("send GuiControl ResetProgress", "wait 1");
			// speedLevel is back to 1 both in Var and in PlayerPrefs, read there with a default of
			// 1.
			Assert.Equal(new object[] { 0d, 0, 1, false, 1 }, new object[] { Var.totalScore, Var.secondCurrency, Var.speedLevel, Var.tutorialCompleted, PlayerPrefs.GetInt("speedLevel", 1) });
			Assert.Equal(new[] { "Jetski4" }, Var.boughtShips);
			Assert.False(File.Exists(run.dataPath + "/challenges.bin"));
			Assert.EndsWith("coins 0  gems 0", run.Show());
		}
	}

	[Fact]
	public void DebugMenuShowsAndSetsTheTuning()
	{
		using (GameRun run = new GameRun())
		{
			GuiControl gui = The.guiControl;
			run.Do("wait 3", "send GuiControl SetupDebugMenu");
			Assert.True(gui.debugMenu.activeSelf);
			// 3300 is the sensitivity the menu shows in a fresh run.
			Assert.Equal(3300f, gui.debugSensitivitySlider.value);
			Assert.Equal("Sensitivity: 3300", gui.debugSensitivityText.text);
			Assert.Contains("[debugMenu]\n  Canvas/GuiControl/debugMenu/debugSensitivityText----Text->Sensitivity: 3300", run.Show());
			run.Do("send GuiControl SetMinSpeed 25", "send GuiControl SetMaxAngle 33.7");
			// 33.7 becomes 33 in the int maxAngle and in its label, while the minimum speed label
			// keeps two decimals.
			Assert.Equal(new object[] { 25f, 25f, 33 }, new object[] { PlayerControl.playerStartingSpeed, The.player.normalSpeed, Pawn.maxAngle });
			Assert.Equal("Minimum speed: 25.00", gui.debugminSpeedText.text);
			Assert.Equal("Max turn angle: 33", gui.debugMaxAngleText.text);
		}
	}

	[Fact]
	public void CheatsGiveMoneyAndBoats()
	{
		using (GameRun run = new GameRun())
		{
			Var.boostLevel = 3;
			run.Do("wait 3", "send GuiControl AddCoinsCheat", "send GuiControl AddSecondCurrencyCheat", "send GuiControl AddAllShips");
			// 18000 is what AddCoinsCheat yields with boostLevel set to 3.
			Assert.Equal(18000d, Var.totalScore);
			Assert.Equal(1000, Var.secondCurrency);
			Assert.Equal(5, Var.boughtShips.Count);
			Var.selectedShipName = "Speedboat";
			The.player.SetSkin("Speedboat");
			run.Do("send GuiControl ClearAllShips");
			Assert.Equal(new[] { "Jetski4" }, Var.boughtShips);
			// Clearing the ships also puts the player back on Jetski4.
			Assert.Equal("Jetski4", The.player.currentSkin.name);
			run.Do("send GuiControl DebugSkipLevel", "wait 1");
			Assert.Equal(1, Var.startingLevel);
			Assert.Equal("1", The.guiControl.stageText.text);
		}
	}

	[Fact]
	public void TogglesConsoleAndServiceButtons()
	{
		using (GameRun run = new GameRun())
		{
			GuiControl gui = The.guiControl;
			run.Do("wait 3", "send GuiControl ToggleGodmodeCheat true", "send GuiControl TogglePerfectCheat true", "send GuiControl ToggleAds true");
			Assert.True(Cheats.godmode && Cheats.alwaysPerfect && Cheats.noAds);
			run.Do("send GuiControl ClearDebugConsole", "send GuiControl PrintDebugConsole hello", "send GuiControl ToggleDebugConsole");
			Assert.True(gui.debugConsole.activeSelf);
			// Sixty seconds of play end the race. With noAds set, DoublePoints completes without
			// showing a rewarded video.
			run.Do("send GuiControl StartGame", "wait 60", "send GuiControl DoublePoints");
			Assert.Contains("doubleUp_complete", run.Output);
			Assert.DoesNotContain("rewarded video shown", run.Output);
			run.Do("wait 5");
			// Five seconds later the old GuiControl has been destroyed, yet the new one's console
			// still ends with the printed text.
			Assert.True(gui == null);
			Assert.EndsWith(" hello", The.guiControl.debugConsloeText.text);
			run.Do("send GuiControl TestBuyButton", "send GuiControl ShowMediationSuite", "send GuiControl KetchappPromoShow", "send GuiControl KetchappSquareFetch");
			// TestBuyButton fills the game-over buy offer with the Speedboat at 200.
			Assert.Equal("SPEEDBOAT 200", The.guiControl.gameOverBuyBoatName.text + " " + The.guiControl.gameOverBuyCost.text);
			Assert.Contains("Heyzap mediation test suite shown", run.Output);
			Assert.Contains("Ketchapp promo requested", run.Output);
			Assert.Contains("Ketchapp square fetched", run.Output);
		}
	}
}
