/*
 * Checks the localization manager: one kept instance that loads its dictionary once,
 * case-insensitive lookups with {0}-style values filled in, text assigned before the data loads,
 * and the launch-time swap of exact English labels for Chinese ones with some holders hidden. Each
 * test reads the captured output and the UI tree after a full launch.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LocalizationTests
{
	[Fact]
	public void OneKeptManagerLoadsTheTextsOnceForEveryScene()
	{
		using (GameRun run = new GameRun())
		{
			LocalizationManager manager = LocalizationManager.instance;
			run.Do("wait 3", "send GuiControl ResetGame", "wait 1", "key Escape", "wait 0.1");
			Assert.Same(manager, LocalizationManager.instance);
			Assert.Single(UnityEngine.Object.FindObjectsOfType<LocalizationManager>());
			// Only one load message appears across the reset and the popup, so the data is read
			// once.
			Assert.Single(Regex.Matches(run.Output, "Data loaded, dictionary contains : 3 entries"));
			Assert.Contains("ExitPopup/Question----Text->Quit the game?", run.Show());
		}
	}

	[Fact]
	public void LookupsIgnoreCaseFillValuesAndTextSetBeforeLoadingWins()
	{
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", "test.json");
		// The file goes into the build output's Resources folder, which every run shares; the
		// finally block removes it so other tests never load it.
		File.WriteAllText(file, "{\"items\":[{\"key\":\"Level_Of\",\"value\":\"Level {0} of {1}\"}]}");
		try
		{
			using (GameRun run = new GameRun())
			{
				// Clearing the instance lets the new manager take its place.
				LocalizationManager.instance = null;
				LocalizationManager manager = new GameObject("Texts").AddComponent<LocalizationManager>();
				manager.fileName = "test.json";
				Text label = new GameObject("Label").AddComponent<Text>();
				LocalizedText localized = label.gameObject.AddComponent<LocalizedText>();
				localized.key = "missing";
				localized.SetText("LEVEL_of", new[] { "3", "10" });
				// Before the data loads, a lookup returns the key in lower case.
				Assert.Equal("level_of", manager.GetLocalizedValue("LEVEL_of"));
				run.Do("wait 0.1");
				// After loading, the later SetText wins over the key "missing"; "LEVEL_of" matches
				// "Level_Of" and fills {0} and {1} with 3 and 10.
				Assert.Equal("Level 3 of 10", label.text);
				Assert.Equal("Localized text not found", manager.GetLocalizedValue("missing"));
			}
		}
		finally
		{
			File.Delete(file);
		}
	}

	[Fact]
	public void NutSwapsTheExactEnglishLabelsAndHidesTheHolders()
	{
		using (GameRun run = new GameRun())
		{
			string screen = run.Show();
			Assert.Contains("MainScreen/PlayButton/Text----Text->游玩", screen);
			// "FUEL" stays in English, because only labels that match exactly are swapped.
			Assert.Contains("UpgradeFuelCapacity/Title----Text->FUEL", screen);
			Assert.Equal("收集", MenuScreen.GetByName("GameOver").transform.Find("CollectButton/Text").GetComponent<Text>().text);
			Assert.False(Program.Find("LeaderboardHolder").activeSelf);
			Assert.False(Program.Find("StoreButtonHolder").activeSelf);
		}
	}
}
