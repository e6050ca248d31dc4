/*
 * Drives the menus through text commands after a launch: options that persist across relaunch,
 * back-key handling over popups, the rate-us flow, the follow link, leaderboard sign-in and
 * reporting, and the power-up popup. LaunchAfterTutorial and Race give the setup that the later
 * tests share. Assertions read screen open flags, saved Var values and the captured output.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Launch sets statics back to their starting values, so the tutorial flag reaches the new
	/// launch only through the save. Closing the mission screen leaves the main screen in front.
	/// </summary>
	private static GameRun LaunchAfterTutorial()
	{
		GameRun run = new GameRun();
		Var.tutorialCompleted = true;
		Var.SaveData();
		run.Launch();
		return run.Do("wait 3", "send GuiControl CloseMissionButton", "wait 0.5");
	}

	private static void Race(GameRun run)
	{
		run.Do("send GuiControl StartGame", "wait 1");
		// Waits up to 60 s of game time in 1 s steps, so a race that never ends fails the assert
		// instead of hanging.
		for (int i = 0; i < 60 && The.gameLogic.gameState == GameState.Gameplay; i++)
		{
			run.Do("wait 1");
		}
		Assert.Equal(GameOverType.WinRace, The.gameLogic.gameOverType);
	}

	[Fact]
	public void OptionsShowAndKeepTheSettings()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3", "send GuiControl OpenOptionsButton");
			OptionsMenu options = The.optionsMenu;
			Assert.True(GameRun.IsOpen("Options"));
			Assert.False(GameRun.IsOpen("MainScreen"));
			Assert.False(options.removeAdsButton.gameObject.activeSelf);
			Assert.Null(GameObject.Find("EULA"));
			// 3300 is the sensitivity a new save starts with.
			Assert.Equal(3300f, options.sensitivitySlider.value);
			// The saved length limits the next check to output from the three toggles, where
			// turning sound off plays no click.
			int mark = run.Output.Length;
			run.Do("send Options SoundButton", "send Options VibrateButton", "send Options SetSensitivity 5000");
			Assert.False(Audio.enabled);
			Assert.False(Vibration.isEnabled);
			Assert.True(options.soundToggleAnimator.GetBool("Off"));
			Assert.DoesNotContain("Audio click", run.Output.Substring(mark));
			run.Do("send Options Back");
			Assert.True(GameRun.IsOpen("MainScreen"));
			run.Do("wait 0.5", "send GuiControl OpenOptionsButton");
			Assert.True(GameRun.IsOpen("Options"));
			Assert.Equal(5000f, options.sensitivitySlider.value);
			run.Do("send GuiControl CloseOptionsButton");
			Assert.True(GameRun.IsOpen("MainScreen"));
			// A relaunch reads the save, so the toggles and the 5000 sensitivity have already been
			// written.
			run.Launch();
			Assert.False(Audio.enabled);
			Assert.False(Vibration.isEnabled);
			Assert.Equal(5000f, Var.controlSensitivity);
		}
	}

	[Fact]
	public void BackKeyAsksToQuitOrGoesBackThroughPopups()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3", "key Escape");
			Assert.True(GameRun.IsOpen("ExitPopup"));
			// Escape shuts the power-up popup without asking to quit.
			run.Do("send GuiControl CancelQuit", "send GuiControl UnsinkablePopupButton", "wait 0.5", "key Escape");
			Assert.False(GameRun.IsOpen("PowerUpPopup"));
			Assert.False(GameRun.IsOpen("ExitPopup"));
			// Removing ads opens the error popup, and Escape shuts it.
			run.Do("send Purchaser BuyRemoveAds", "key Escape");
			Assert.False(GameRun.IsOpen("ErrorPopup"));
			run.Do("send UpgradeFlipBoost Buy", "wait 0.5", "send OfferPopup PurchaseOffer", "wait 0.5");
			OfferPopup offer = GameRun.Screen<OfferPopup>("OfferPopup");
			Assert.Equal("宝石不足", offer.titleText.text);
			// The offer popup steps back to its earlier gems title and stays open; a second Escape
			// shuts it and shows MainScreen.
			run.Do("key Escape", "wait 0.5");
			Assert.Equal("金币不足", offer.titleText.text);
			Assert.True(offer.open);
			run.Do("key Escape");
			Assert.False(offer.open);
			Assert.True(GameRun.IsOpen("MainScreen"));
		}
	}

	[Theory]
	[InlineData("send GuiControl StartGame|wait 1", "InGame")]
	[InlineData("send GuiControl OpenShopButton", "Shop")]
	[InlineData("send Purchaser BuyConsumable", "IntegrationLoading")]
	[InlineData("send LuckyFind Open", "LuckyFind")]
	public void BackKeyIsIgnored(string commands, string screen)
	{
		using (GameRun run = new GameRun())
		{
			// Each row keeps several commands in one string, split on '|'.
			run.Do("wait 3").Do(commands.Split('|')).Do("key Escape");
			Assert.True(GameRun.IsOpen(screen));
			Assert.False(GameRun.IsOpen("ExitPopup"));
		}
	}

	[Fact]
	public void BackKeyOnResultsAsksToQuit()
	{
		using (GameRun run = new GameRun())
		{
			// A crash after 3 s leads to the results screen; Escape there opens the quit popup on
			// top of it.
			run.Do("wait 3", "send GuiControl StartGame", "wait 1", "hit Player OBSTACLE", "wait 3", "key Escape");
			Assert.True(GameRun.IsOpen("GameOver"));
			Assert.True(GameRun.IsOpen("ExitPopup"));
		}
	}

	[Fact]
	public void RateUsIsAskedAfterARaceAtItsLevel()
	{
		using (GameRun run = LaunchAfterTutorial())
		{
			// Setting the level to rateUsLevel makes the win set needsRateUsPopup.
			Var.startingLevel = Var.rateUsLevel;
			Race(run);
			Assert.True(Var.needsRateUsPopup);
			run.Do("wait 3", "send GuiControl CloseChallengeCompletePopup False", "wait 2", "send GuiControl CollectPoints False", "wait 3");
			Assert.Contains("Analytics rate_visit", run.Output);
			Assert.Contains("Analytics rate_fail", run.Output);
			// The popup counts as shown and logs a visit and a fail, yet MainScreen ends up in
			// front.
			Assert.False(GameRun.IsOpen("RateUs"));
			Assert.True(GameRun.IsOpen("MainScreen"));
			Assert.True(Var.rateUsPopUpShown);
			RateUs rate = GameRun.Screen<RateUs>("RateUs");
			// Stars are indexed from zero: clicking index 3 fills four stars, leaves index 4
			// empty, and the report says stars=4.
			run.Do("send RateUs StarClick 3");
			Assert.Equal(rate.fullStar, rate.stars[3].icon.sprite);
			Assert.Equal(rate.emptyStar, rate.stars[4].icon.sprite);
			Assert.True(rate.postRateBottom.activeSelf);
			run.Do("send RateUs OpenStore");
			Assert.Contains("Analytics rate_complete stars=4", run.Output);
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void FollowIsRecordedWhenTheAppIsLeft(bool leave)
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3", "send GuiControl TwitterButton");
			Assert.Contains("OpenURL " + Var.twitterWebLink, run.Output);
			if (leave)
			{
				// Pause then resume counts as leaving the app; without them the follow flag stays
				// false, and both results survive a relaunch.
				run.Do("pause", "resume");
			}
			run.Do("wait 1");
			Assert.Equal(leave, Var.telbetorTwitterFollow);
			run.Launch();
			Assert.Equal(leave, Var.telbetorTwitterFollow);
		}
	}

	[Fact]
	public void LeaderboardSignsInReportsAndShows()
	{
		using (GameRun run = LaunchAfterTutorial())
		{
			run.Do("send GuiControl GoogleLogin");
			Assert.True(Var.loggedIn);
			Assert.True(Var.hadSuccessfulLogin);
			run.Do("send GuiControl ShowLeaderboard");
			// A leaderboard score is reported before the board is shown.
			Assert.Contains("Leaderboard score " + Var.startingLevel + " reported: True", run.Output);
			Assert.Contains("Leaderboard", run.Output.Substring(run.Output.IndexOf("reported: True")));
			Assert.True(GameRun.IsOpen("IntegrationLoading"));
			Assert.Equal("Opening leaderboard...", The.guiControl.integrationBlockerText.text);
			// Coming back from a pause closes the loading screen.
			run.Do("pause", "resume");
			Assert.False(GameRun.IsOpen("IntegrationLoading"));
			// Without a pause the screen is still open at 9.5 s and closed by 10.5 s, so it closes
			// on a timeout between the two.
			run.Do("send GuiControl ShowLeaderboard", "wait 9.5");
			Assert.True(GameRun.IsOpen("IntegrationLoading"));
			run.Do("wait 1");
			Assert.False(GameRun.IsOpen("IntegrationLoading"));
			Race(run);
			run.Do("wait 3", "send GuiControl CloseChallengeCompletePopup False", "wait 2");
			// The level after the win is 1, and that level is reported.
			Assert.Equal(1, Var.startingLevel);
			Assert.Contains("Leaderboard score 1 reported: True", run.Output);
		}
	}

	[Fact]
	public void PowerPopupOpensAndCloses()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3", "send GuiControl UnsinkablePopupButton");
			Assert.True(GameRun.IsOpen("PowerUpPopup"));
			run.Do("send GuiControl CloseUnsinkablePopup");
			Assert.False(GameRun.IsOpen("PowerUpPopup"));
		}
	}
}
