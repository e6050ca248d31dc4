/*
 * Holds the race's shared state: game state, game-over reason, skins, missions and the list of
 * live pawns, registered as The.gameLogic. Awake loads saved data and settings; the
 * remote-settings fetch starts only once per run of the app because its flag is static and
 * survives scene reloads. It also looks skins up by name and wraps social login and leaderboards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameLogic : MonoBehaviour
{
	public GameState gameState;

	public GameOverType gameOverType;

	public Pawn.SpecificCrashType initialCrashType;

	public ShipSkin[] shipSkins;

	public MissionData[] easyMissions;

	public MissionData[] mediumMissions;

	public MissionData[] hardMissions;

	public float[] placeBonuses;

	public int waterLayer;

	[HideInInspector]
	public List<Pawn> pawns = new List<Pawn>();

	private static bool remoteSettingsStarted;

	private void Awake()
	{
		The.gameLogic = this;
		Var.LoadData();
		Rennotra.Prefs.LoadGameSettings();
		if (!remoteSettingsStarted)
		{
			remoteSettingsStarted = true;
			this.StartCoroutine(Var.GetRemoteSettings(Time.time));
		}
	}

	public ShipSkin GetSkinByName(string name)
	{
		if (name == null)
		{
			return null;
		}
		foreach (ShipSkin skin in this.shipSkins)
		{
			if (skin.name == name)
			{
				return skin;
			}
		}
		return null;
	}

	public static void SocialLogIn()
	{
		LogIn(null);
	}

	private static void LogIn(Action onSuccess)
	{
		Social.localUser.Authenticate(success =>
		{
			if (success)
			{
				Var.loggedIn = true;
				Var.hadSuccessfulLogin = true;
				Var.SaveData();
				if (onSuccess != null)
				{
					onSuccess();
				}
			}
		});
	}

	public static void ShowLeaderboard()
	{
		if (Var.loggedIn)
		{
			Social.ShowLeaderboardUI();
		}
		else
		{
			// When not logged in, the leaderboard opens only after a successful login.
			LogIn(Social.ShowLeaderboardUI);
		}
	}

	public static void OnAddScoreToLeaderborad(int score)
	{
		// Scores reported while logged out are dropped.
		if (Var.loggedIn)
		{
			Social.ReportScore(score, Var.leaderboardAndroid, success =>
			{
				Debug.Log("Leaderboard score " + score + " reported: " + success);
			});
		}
	}
}
