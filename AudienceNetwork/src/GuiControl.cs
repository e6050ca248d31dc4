/*
 * Drives the game's whole UI from one scene object and registers itself in The.guiControl so other
 * classes can reach it. Awake looks up the named menu screens through MenuScreen and loads or
 * resets the saved shop data. Start chooses the first screen and starts the ad and promo setup.
 * StartGame switches GameState to Gameplay. GameOver banks the run's score into the static Var
 * store and then routes to the lucky-find, mission or game-over screen, and collecting coins plays
 * a particle flight that ends in ResetGame reloading the "Game" scene. Much of the state is shared
 * through the statics Var, The and Cheats, and the interactivityBlocker object gates input between
 * transitions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Rennotra.Math;
using Heyzap;
using Ketchapp;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Math = Rennotra.Math.Math;

public class GuiControl : MonoBehaviour
{
	/// <summary>
	/// Picks what ShowFollowPopup shows: the two landing kinds fade perfectText in and out, and
	/// FlipCount spawns a CoinAddEffect.
	/// </summary>
	public enum FollowMessage
	{
		Landing,
		LandingPerfect,
		FlipCount
	}

	public enum SocialType
	{
		None,
		Rate,
		Facebook,
		Instagram,
		Twitter
	}

	public Canvas mainCanvas;

	public Animator backgroundFadeAnimator;

	public Camera UICamera;

	public GameObject interactivityBlocker;

	public GameObject playButton;

	/// <summary>
	/// Holds the last state sent to backgroundFadeAnimator. Update calls Show/HideBackgroundFade
	/// every frame, and this flag makes them fire a trigger only when the state changes, unless
	/// forced.
	/// </summary>
	private bool backgroundFadeVisible;

	[Header("Currency")] public Sprite activeCoinSprite;

	public Sprite inactiveCoinSprite;

	public Sprite activeGemSprite;

	public Sprite inactiveGemSprite;

	public Animator currencyAnimator;

	public Animator primaryCurrencyAnimator;

	public Animator secondaryCurrencyAnimator;

	public Text primaryCurrencyText;

	public Text secondaryCurrencyText;

	public CurrencyParticle currencyParticle;

	public Image primaryCurencyImage;

	public Image SecondaryCurrencyImage;
	/// <summary>
	/// Guards HideCurrency/UnhideCurrency so each animator trigger is sent only on a real change of
	/// visibility.
	/// </summary>
	private bool currencyVisible = true;

	/// <summary>
	/// Guards the progress bar triggers in the same way. HideProgressBarImmediate also clears it
	/// when it deactivates the object.
	/// </summary>
	private bool progressBarVisible = true;

	[Header("Loading Screen")] public GameObject loadingScreen;

	public RectTransform loadingBar;

	/// <summary>
	/// True from ShowLoadingScreen until the LoadingScreen coroutine has finished fading out.
	/// </summary>
	internal bool loadingScreenEnabled;

	[Header("Game Over")] public RectTransform ketchappSquarePoint;

	public RectTransform gameOverContents;

	public Animator gameOverCupAnimator;

	public Transform GameOverCupCenter;

	public Text GameOverFirstPlaceDesc;

	public Text GameOverSimplePlaceDesc;

	public Text gameOverCrashDesc;

	public Text GameOverDistance;

	public Text GameOverTotalScore;

	public Button gameOverRemoveAdsButton;

	public GameObject GameOverRemoveAdsShine;

	public GameObject GameOverRemoveAdsPurchased;

	public GameObject gameOverDuckyButton;

	public GameObject gameOverBuyBoatButton;

	public GameObject gameOverTryBoatButton;

	public GameObject gameOverGemsForAdsButton;

	public Transform gameOverGemsForAdsGem;

	public Transform gameOverGemsForFollowGem;

	public GameObject gameOverGemsForFollowButton;

	public Image gameOverFollowNetworkImage;

	public Text gameOverFollowCompanyText;

	public Text gameOverGemsForAdText;

	public Text gameOverGemsForFollowText;

	public Text gameOverTryBoatName;

	public Transform gameOverTryButtonGraphicsHolder;

	public Text gameOverBuyCost;

	public Text gameOverBuyBoatName;

	public Transform gameOverBuyButtonGraphicsHolder;

	public GameObject GameOverBuyDiamondIcon;

	public GameObject gameOverBuyBoatShine;

	public Button GameOverDoubleButton;

	public GameObject GameOverDoubleShine;

	public Button GameOverPointsButton;

	public Image gameOverDoubleCoinIcon;

	public Text GameOverDoubleText;

	public Text GameOverTitle;

	public Transform gameOverCoinStart;

	public Transform gameOverDoubleCoinStart;

	public Image reviveBar;

	public Transform challangeCompleteShipPos;

	public GameEffect levelUpEffect;

	public GameObject freeUpgradeButton;

	public GameObject gameOverCrashedHolder;

	public GameObject gameOverPlaceHolder;

	public GameObject gameOverFirstPlaceHolder;

	public GameObject gameOverTutorialHolder;

	public GameObject gameOverEarningsHolder;

	public GameObject gameOverSmallButtonHolder;

	public Button gameOverLeaderboardsButton;

	public Button gameOverSocialButton;

	public Button gameOverTwitterButton;

	public Image gameOverSocialButtonIcon;

	public GameObject doubleButtonShine;

	/// <summary>
	/// Set once GameOver has added the run's score to Var.totalScore. GameOver can run more than
	/// once for the same run (through CancelRevive or CloseChallengeCompletePopup), and this flag
	/// stops the score and lostRaceCount from being added twice. Nothing in this class clears it.
	/// </summary>
	private bool scoreAdded;

	[Header("In Game")] public GameObject topPanel;

	public Animator progressBarAnimator;

	public CoinAddEffect coinAddEffect;

	private CoinAddEffect currentCoinAddEffect;

	public Image screenFlash;

	public AnimationCurve screenFlashCurve;

	public Animator fadeAnimator;

	public Image fadeImage;

	public Text followPopupText;

	public CanvasGroup followPopup;

	public CanvasGroup challangeCompleteBG;

	public Gradient fuelGradient;

	public Text offlineCoinsPerH;

	public Text perfectText;

	public Text stageText;

	public Text racePositionText;

	[Header("Tutorial")] public GameObject tutorialUI;

	[Header("Distance Bar")] public RectTransform distanceFillArea;

	public RectTransform distanceSlider;

	public RectTransform bestPositionRect;

	[Header("Integrations")] public Text integrationBlockerText;

	public GameObject ketchappFade;

	public Text errorText;

	/// <summary>
	/// LeanTween ids kept so a pending tween can be cancelled: the perfect-text fade-out, the
	/// revive countdown bar and the IntegrationLoading timeout. They start at -1 before any tween
	/// is stored.
	/// </summary>
	private int closePerfectID = -1;
	private int reviveID = -1;
	private int popupID = -1;

	[Header("Debug menu")] public GameObject debugConsole;

	public GameObject debugMenu;

	public Text debugConsloeText;

	public Text debugSensitivityText;

	public Slider debugSensitivitySlider;

	public Text debugMaxAngleText;

	public Slider debugMaxAngleSlider;

	public Text debugAirSensitivityText;

	public Slider debugAirSensitivitySlider;

	public Text debugDragText;

	public Slider debugDragSlider;

	public Text debugSpeedMultiplierText;

	public Slider debugSpeedMultiplierSlider;

	public Text debugminSpeedText;

	public Slider debugMinSpeedSlider;

	public Text debugAccelerationText;

	public Slider debugAccelerationSlider;

	public Text debugBoostText;

	public Slider debugBoostSlider;

	public Text debugTutorialSlowdownText;

	public Slider debugTutorialSlowdownSlider;

	public Text debugJumpMultiplierText;

	public Slider debugJumpMultiplierSlider;

	public Toggle disableAdsToggle;

	public Image gdprState;

	public ShipSkin testSkin;

	private double scoreGained = 10.0;

	/// <summary>
	/// Set by CollectPoints. Once it is true, CollectPoints, DoublePoints, UseSocial and
	/// TwitterButton return at once, so the end-of-run reward is paid through only one path.
	/// </summary>
	internal bool coinsCollected;

	internal bool fading;

	[HideInInspector]
	public bool interstitialShown;

	internal StoreScreen storeMenu;

	internal ShopMenu shopMenu;

	internal MissionScreen missionScreen;

	internal LuckyFindScreen luckyFindScreen;

	internal OptionsMenu optionsMenu;

	internal MenuScreen chellangeCompletePopup;

	internal DuckyPopup specialBoatPopup;

	internal MainMenu mainScreen;

	internal MenuScreen inGameScreen;

	internal MenuScreen gameOverMenu;

	internal OfferPopup offerPopup;

	private ShipSkin currentlyUnlockedSkin;

	private bool reviveShown;

	/// <summary>
	/// The race position seen on the previous gameplay frame. Update compares it with the live
	/// value so the position text flashes only when the place changes.
	/// </summary>
	private int prevPlayerPosition;

	public float tutorialGameOverOffset = -270f;

	/// <summary>
	/// Cleared for one second by DoublePoints. While it is false, BackButton and further
	/// DoublePoints calls are ignored.
	/// </summary>
	private bool canCollectCoins = true;

	/// <summary>
	/// One-shot flags on this instance. The first GameOver after the tutorial may show the
	/// lucky-find or mission screen, and any later GameOver call for the same run goes straight to
	/// ShowGameOver.
	/// </summary>
	private bool challangesShow;

	private bool luckyFindShown;

	/// <summary>
	/// UseSocial sets clikedSocialButton before it opens a link. If OnApplicationPause fires while
	/// that flag is set, it turns it into launchedApp, which counts as proof that the player left
	/// for the social app or page. The delayed check in UseSocial reads both flags and resets them.
	/// </summary>
	private bool launchedApp;
	private bool clikedSocialButton;

	[HideInInspector]
	public bool ketchappSquareActive;
	private Coroutine socialCoroutine;
	[HideInInspector]
	public ShipSkin skinToUnlock;

	/// <summary>
	/// Chosen by SetupGemsForSocialButton and passed to UseSocial by GemsForFollow, together with
	/// socialAppLink and socialHasApp.
	/// </summary>
	private string socialWebLink = string.Empty;

	private string socialAppLink = string.Empty;

	/// <summary>
	/// Static, so the console text outlives the scene reload: ResetGame copies the console into it
	/// and Start writes it back.
	/// </summary>
	private static string debugText = "Debug console";

	/// <summary>
	/// Var.totalScore as seen by the last Refresh. If the total has grown since then, Refresh
	/// flashes the primary currency counter.
	/// </summary>
	private double oldScore;

	private ShipSkin gameOverSkinToBuy;

	private bool usedDouble;

	private bool socialHasApp;
	/// <summary>
	/// Runs before any Start, so the screen fields and The.shopMenu/The.missionScreen are set
	/// before other objects use them. The casts assume each named screen carries the matching
	/// subclass; if one does not, the cast throws.
	/// </summary>
	private void Awake()
	{
		// Asks Unity for up to 120 frames per second; the device may still cap it lower.
		Application.targetFrameRate = 120;

		The.guiControl = this;

		Ads.waititngForAd = false;

		this.coinAddEffect.gameObject.SetActive(false);
		this.topPanel.gameObject.SetActive(true);

		
		// Must run before the GetByName lookups below, which read the screens it sets up.
		MenuScreen.SetupMenuScreens(base.transform);

		this.mainScreen = (MainMenu)MenuScreen.GetByName("MainScreen");
		this.inGameScreen = MenuScreen.GetByName("InGame");
		this.gameOverMenu = MenuScreen.GetByName("GameOver");
		this.storeMenu = (StoreScreen)MenuScreen.GetByName("Store");
		this.shopMenu = (ShopMenu)MenuScreen.GetByName("Shop");
		this.missionScreen = (MissionScreen)MenuScreen.GetByName("MissionScreen");
		this.optionsMenu = (OptionsMenu)MenuScreen.GetByName("Options");
		this.luckyFindScreen = (LuckyFindScreen)MenuScreen.GetByName("LuckyFind");
		this.chellangeCompletePopup = MenuScreen.GetByName("ChallengeCompletePopup");
		this.specialBoatPopup = (DuckyPopup)MenuScreen.GetByName("SpecialBoatPopup");
		this.offerPopup = (OfferPopup)MenuScreen.GetByName("OfferPopup");

		The.shopMenu = this.shopMenu;
		The.missionScreen = this.missionScreen;
		// The missions are generated here. Start later calls CheckNewMissions on the same screen.
		The.missionScreen.GenerateMissions();

		// When the save has not yet been moved to the recievedUpdate2 layout, the owned ships go
		// back to just the default ship, the flip and best-score stats are zeroed, and both shop
		// and general data are saved. After that, every launch only loads the shop data.
		if (!Var.recievedUpdate2)
		{
			Var.boughtShips = new List<string>
			{
				Var.defaultAndroidShip
			};
			Var.selectedShipName = Var.defaultAndroidShip;
			Var.recievedUpdate2 = true;
			Var.flipCount = 0;
			Var.perfectLandingStreak = 0;
			Var.bestFlipsInRun = 0;
			Var.bestEndOfRunScore = 0.0;
			Var.SaveShopData();
			Var.SaveData();
		}
		else
		{
			Var.LoadShopData();
		}

		// Clears the blocker so the first screen can be clicked.
		this.EnableInteractivity();
	}
	/// <summary>
	/// Outside the GDPR region, consent is forced to true before it is passed to HeyzapAds. Inside
	/// the region, whatever Var.telbetorGdprOptIn holds at this moment is passed on.
	/// </summary>
	public void StartAds()
	{
		if (!KetchappPromo.IsInGDPRCountry())
		{
			Var.telbetorGdprOptIn = true;
		}

		HeyzapAds.SetGdprConsent(Var.telbetorGdprOptIn);
		Ads.StartAds();
	}

	/// <summary>
	/// Polls every 0.2 s of real time until the opt-in flag becomes true, then shows a 2 s loading
	/// screen and fires the FadeToGame trigger.
	/// </summary>
	private IEnumerator WaitForGDPR()
	{
		while (Var.telbetorGdprOptIn == false)
		{
			yield return new WaitForSecondsRealtime(0.2f);
		}

		this.ShowLoadingScreen(2f);
		this.fadeAnimator.SetTrigger("FadeToGame");
	}

	/// <summary>
	/// Runs after every Awake. It sets up per-run state and then opens exactly one first screen, or
	/// none while the tutorial is unfinished.
	/// </summary>
	private void Start()
	{
		this.missionScreen.CheckNewMissions();
		// Only on the first load in a session. With ads enabled, a player in the GDPR region, or
		// one who has finished the tutorial, gets the KetchappPromo request; anyone else goes
		// straight to StartAds. With ads disabled, StartAds still runs.
		if (Var.firstRunInSession)
		{
			this.ShowLoadingScreen(2f);
			if (Var.adsEnabled)
			{
				if (KetchappPromo.IsInGDPRCountry())
				{
					KetchappPromo.RequestKetchappPromo();
				}
				else
				{
					if (Var.tutorialCompleted)
					{
						KetchappPromo.RequestKetchappPromo();
					}
					else
					{
						StartAds();
					}
				}
			}
			else
			{
				StartAds();
			}
		}

		// Rolls whether this run may spawn a mystery box. Random.value * 100 lies in 0 to 100, so
		// a chance of 25 gives a box in about a quarter of runs. Skins with the LuckyFind power
		// use mysteryBoxPowerChance instead.
		if (Var.tutorialCompleted)
		{
			if (The.player.currentSkin.GetSpecificPower(BoatPower.Type.LuckyFind) != null)
			{
				Var.mysteryBoxRun = (Var.mysteryBoxPowerChance >= UnityEngine.Random.value * 100f);
			}
			else
			{
				Var.mysteryBoxRun = (Var.mysteryBoxChance >= UnityEngine.Random.value * 100f);
			}
		}
		Var.mysteryBoxSpawned = false;
		racePositionText.text = The.player.racePosition.ToString() + Math.GetLastIntegerSuffix(The.player.racePosition);
		debugConsloeText.text = debugText;
		challangeCompleteBG.alpha = 0f;
		challangeCompleteBG.gameObject.SetActive(true);

		this.followPopup.gameObject.SetActive(false);
		perfectText.gameObject.SetActive(false);
		bestPositionRect.gameObject.SetActive(false);

		this.Refresh();

		The.gameLogic.gameState = GameState.MainMenu;
		// A fill offset of minus the full width collapses the distance bar to empty before the run
		// starts.
		this.distanceSlider.offsetMax = new Vector2(-distanceFillArea.rect.width, 0f);
		this.racePositionText.gameObject.SetActive(Var.tutorialCompleted);

		// The first screen is chosen in this order: the mission screen on the first load of a
		// session while some missions are unfinished; then a pending rate-us popup; then the
		// special boat popup, if triedShipName resolves to a known skin; otherwise the main menu.
		// Showing rate-us also clears needsSpecialBoatPopup, so the tried-boat popup is dropped
		// for that load.
		if (Var.tutorialCompleted)
		{
			ShipSkin skinByName = The.gameLogic.GetSkinByName(Var.triedShipName);
			if (Var.firstRunInSession && !this.missionScreen.AllMissionsComplete())
			{
				MenuScreen.Open(missionScreen);
				this.EnableInteractivity();
				this.ShowBackgroundFade(true);
			}
			else
			{
				if (Var.needsRateUsPopup)
				{
					Var.needsRateUsPopup = false;
					Var.rateUsPopUpShown = true;
					MenuScreen.Close(this.mainScreen, false, true);
					MenuScreen.Open(MenuScreen.GetByName("RateUs"));
					this.EnableInteractivity();
					this.ShowBackgroundFadeImmediately();
					if (Var.needsSpecialBoatPopup)
					{
						Var.needsSpecialBoatPopup = false;
					}
				}
				else
				{
					if (Var.needsSpecialBoatPopup && skinByName != null)
					{
						this.ShowBackgroundFadeImmediately();
						Var.needsSpecialBoatPopup = false;
						if (!Var.needsRateUsPopup)
						{
							this.specialBoatPopup.shipSkin.skin = skinByName;
							MenuScreen.Open(this.specialBoatPopup);
							this.HideProgressBarImmediate();
							this.EnableInteractivity();
							// Cleared so the same tried boat does not trigger the popup on the
							// next load.
							Var.triedShipName = null;
						}
					}
					else
					{
						MenuScreen.Open(this.mainScreen);
						this.EnableInteractivity();
						this.HideBackgroundFade(true);
					}
				}
			}
		}
		else
		{
			this.HideBackgroundFade(true);
		}

		// firstRunEver is cleared and saved right away, so only the very first launch sees it
		// true.
		if (Var.firstRunEver)
		{
			Var.firstRunEver = false;
			Var.SaveData();
		}

		UpdateOfflineCoinsPerH();
	}

	public void UpdateOfflineCoinsPerH()
	{
		// Shows the offline earnings rate, for example "+120/h" when Var.GetOfflineCoinAmount
		// returns 120.
		this.offlineCoinsPerH.text = "+" + Var.GetOfflineCoinAmount() + "/h";
	}

	public void AddDistance(float distance)
	{
	}

	/// <summary>
	/// Rebuilds the text as the number plus the suffix from Math.GetLastIntegerSuffix, then plays
	/// the Flash trigger. Update calls it only when the place has changed.
	/// </summary>
	private void UpdatePositionText()
	{
		this.racePositionText.text = The.player.racePosition.ToString() + Math.GetLastIntegerSuffix(The.player.racePosition);
		this.racePositionText.GetComponent<Animator>().SetTrigger("Flash");
	}

	public void CheckGdprState()
	{
		if (Var.telbetorGdprOptIn)
		{
			this.gdprState.color = Color.green;
		}
		else
		{
			this.gdprState.color = Color.red;
		}
	}

	/// <summary>
	/// In non-debug builds it returns before anything is shown. In debug builds it copies the
	/// current tuning statics into the sliders and then calls each setter so the labels match.
	/// </summary>
	public void SetupDebugMenu()
	{
		if (!Debug.isDebugBuild)
		{
			return;
		}
		this.debugMenu.SetActive(true);
		this.debugSensitivitySlider.value = Var.controlSensitivity;
		this.debugAirSensitivitySlider.value = Var.airControlSensitivity;
		this.debugSpeedMultiplierSlider.value = Pawn.speedMultiplier;
		this.debugDragSlider.value = Pawn.drag;
		this.debugMinSpeedSlider.value = PlayerControl.playerStartingSpeed;
		this.debugAccelerationSlider.value = Pawn.acceleration;
		this.debugBoostSlider.value = PlayerControl.boostMultiplier;
		this.debugTutorialSlowdownSlider.value = ShipSkin.tutorialSlowdown;
		this.debugJumpMultiplierSlider.value = JumpRamp.jumpBoostMultiplier;
		this.SetSensitivity(Var.controlSensitivity);
		this.SetAirSensitivity(Var.airControlSensitivity);
		this.SetDrag(Pawn.drag);
		this.SetSpeedMultiplier(Pawn.speedMultiplier);
		this.SetMinSpeed(PlayerControl.playerStartingSpeed);
		this.SetAcceleration(Pawn.acceleration);
		this.SetBoost(PlayerControl.boostMultiplier);
		this.SetSlowdown(ShipSkin.tutorialSlowdown);
		this.SetJumpBoost(JumpRamp.jumpBoostMultiplier);
		this.disableAdsToggle.isOn = Cheats.noAds;
		this.CheckGdprState();
	}

	public void TestBuyButton()
	{
		this.SetupBuyBoatButton(this.testSkin);
	}

	/// <summary>
	/// Like the setters below, it writes a shared tuning static that gameplay code reads, and
	/// relabels the slider. "F2" keeps two decimals, so 1.5 shows as "Boost: 1.50".
	/// </summary>
	public void SetBoost(float boost)
	{
		PlayerControl.boostMultiplier = boost;
		this.debugBoostText.text = "Boost: " + PlayerControl.boostMultiplier.ToString("F2");
	}

	public void SetJumpBoost(float multiplier)
	{
		JumpRamp.jumpBoostMultiplier = multiplier;
		this.debugJumpMultiplierText.text = "Ramp jump Boost: " + JumpRamp.jumpBoostMultiplier.ToString("F2");
	}

	public void SetSlowdown(float slowdown)
	{
		ShipSkin.tutorialSlowdown = slowdown;
		this.debugTutorialSlowdownText.text = "Tutorial slowdown: " + ShipSkin.tutorialSlowdown.ToString("F2");
	}

	public void SetAirSensitivity(float sensitivity)
	{
		Var.airControlSensitivity = sensitivity;
		this.debugAirSensitivityText.text = "Air sensitivity: " + Var.airControlSensitivity;
	}
	public void SetAcceleration(float acceleration)
	{
		Pawn.acceleration = acceleration;
		this.debugAccelerationText.text = "Acceleration: " + Pawn.acceleration.ToString("F2");
	}

	public void SetMinSpeed(float speed)
	{
		PlayerControl.playerStartingSpeed = speed;
		this.debugminSpeedText.text = "Minimum speed: " + PlayerControl.playerStartingSpeed.ToString("F2");
		// Also updates the live player's normalSpeed, so the change applies in the middle of a run
		// and not only to the next one.
		The.player.normalSpeed = speed;
	}

	public void SetSensitivity(float sensitivity)
	{
		Var.controlSensitivity = sensitivity;
		this.debugSensitivityText.text = "Sensitivity: " + Var.controlSensitivity;
	}

	public void SetMaxAngle(float maxAngle)
	{
		// The cast drops the fraction, so a slider value of 44.9 becomes 44.
		Pawn.maxAngle = (int)maxAngle;
		this.debugMaxAngleText.text = "Max turn angle: " + Pawn.maxAngle;
	}

	public void SetDrag(float drag)
	{
		Pawn.drag = drag;
		this.debugDragText.text = "Drag: " + Pawn.drag.ToString("F2");
	}

	public void SetSpeedMultiplier(float speed)
	{
		Pawn.speedMultiplier = speed;
		this.debugSpeedMultiplierText.text = "Speed multiplier: " + Pawn.speedMultiplier.ToString("F2");
	}

	/// <summary>
	/// Opens the IntegrationLoading screen with the given text. Any earlier timeout is cancelled
	/// first, so only the latest 10 s auto-close is pending. OnApplicationPause also closes this
	/// screen.
	/// </summary>
	public void ShowBlocker(string text = "Contacting App Store...")
	{
		MenuScreen.Open("IntegrationLoading");
		EnableInteractivity();
		integrationBlockerText.text = text;
		LeanTween.cancel(popupID);
		popupID = LeanTween.delayedCall(10f, () => 
		{
			if (MenuScreen.GetByName("IntegrationLoading").open)
			{
				MenuScreen.GetByName("IntegrationLoading").Close();
			}
		}).id;
	}
	public void ShowLoadingScreen(float loadingTime = 2f)
	{
		this.loadingScreenEnabled = true;
		this.loadingScreen.SetActive(true);
		this.StartCoroutine(this.LoadingScreen(loadingTime));
	}

	/// <summary>
	/// Mutes all audio and fills the bar over loadingTime seconds by moving offsetMax.x from minus
	/// the parent width to 0. At 60 fps with loadingTime 2, each frame adds about 1/120. It then
	/// fades the screen's alpha out and the volume back in over 0.2 s. Both loops use scaled
	/// Time.deltaTime.
	/// </summary>
	private IEnumerator LoadingScreen(float loadingTime = 2f)
	{
		CanvasGroup canvasGroup = this.loadingScreen.GetComponent<CanvasGroup>();
		RectTransform parent = (RectTransform)this.loadingBar.transform.parent;
		AudioListener.volume = 0f;
		canvasGroup.alpha = 1f;
		float waitTime = 0f;
		while (waitTime < 1f)
		{
			waitTime += Time.deltaTime / loadingTime;
			float offset = UnityEngine.Mathf.Lerp(-parent.sizeDelta.x, 0f, waitTime);
			this.loadingBar.offsetMax = new Vector2(offset, 0f);
			yield return null;
		}

		waitTime = 0f;
		while (waitTime < 1f)
		{
			waitTime += Time.deltaTime / 0.2f;
			canvasGroup.alpha = 1f - waitTime;
			AudioListener.volume = waitTime;
			yield return null;
		}
		this.loadingScreen.SetActive(false);
		this.loadingScreenEnabled = false;
		// Once loading is over, a bottom banner is shown when ads are enabled.
		if (Var.adsEnabled)
		{
			HZBannerShowOptions hzbannerShowOptions = new HZBannerShowOptions();
			hzbannerShowOptions.Position = "bottom";
			HZBannerAd.ShowWithOptions(hzbannerShowOptions);
		}
		// On the first load in a session, the offline bonus records the consecutive-day streak.
		if (Var.firstRunInSession)
		{
			The.offlineBonus.SetDaysInARow();
		}
		yield break;
	}

	/// <summary>
	/// During gameplay the distance bar fill is (z - levelDistanceStart) / (levelCompleteDistance +
	/// offset), clamped to 0..1. The tutorial uses an offset of -15. For example, start 0, length
	/// 1000 and tutorial z 492.5 give (492.5) / 985 = 0.5.
	/// </summary>
	private void Update()
	{
		switch (The.gameLogic.gameState)
		{
			case GameState.MainMenu:
				break;
			case GameState.Gameplay:
			{
				float finishOffset = 0f;
				if (!Var.tutorialCompleted)
				{
					finishOffset = -15f;
				}
				float value = Mathf.Clamp01((The.player.transform.position.z - Var.levelDistanceStart) / (Var.levelCompleteDistance + finishOffset));
				this.distanceSlider.offsetMax = new Vector2(Mathf.Lerp(-this.distanceFillArea.rect.width, 0f, value), 0f);
				if (this.prevPlayerPosition != The.player.racePosition)
				{
					this.UpdatePositionText();
				}
				this.prevPlayerPosition = The.player.racePosition;
				// Forces the in-game screen back whenever the main menu is open or the in-game
				// screen is closed while playing.
				if (this.mainScreen.open || !this.inGameScreen.open)
				{
					MenuScreen.CloseAll(false, true);
					MenuScreen.Open(this.inGameScreen);
				}
				break;
			}
			case GameState.GameOver:
				// A finished race pins the bar to full, whatever z the player stopped at.
				if (The.gameLogic.gameOverType == GameOverType.LoseRace || The.gameLogic.gameOverType == GameOverType.WinRace)
				{
					this.distanceSlider.offsetMax = new Vector2(0f, 0f);
				}
				break;
			case GameState.GameOverCoinsCollected:
				break;
		}
		// The dimming background is shown whenever none of the main menu, the in-game screen and
		// the tutorial UI is up. The calls are guarded, so a trigger fires only on a change.
		if (!this.mainScreen.open && !this.inGameScreen.open && !this.tutorialUI.activeSelf)
		{
			this.ShowBackgroundFade(false);
		}
		else
		{
			this.HideBackgroundFade(false);
		}
		// Escape is the Android back button in Unity.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.BackButton();
		}
	}

	/// <summary>
	/// Ignored during the DoublePoints cooldown, while the blocker is up, while the lucky-find or
	/// IntegrationLoading screen is open, and during gameplay. Because &amp;&amp; binds tighter
	/// than ||, an open special boat popup alone is enough to open ExitPopup. Otherwise ExitPopup
	/// opens only when no screen is active or the active one is autoOrder, the shop, store and
	/// error popup are closed, and the mission screen is not open in the main menu. An open error
	/// popup is closed through the purchaser; in any other case the active screen handles Back.
	/// </summary>
	public void BackButton()
	{
		if (!this.canCollectCoins || this.interactivityBlocker.activeSelf || this.luckyFindScreen.open || MenuScreen.GetByName("IntegrationLoading").open || The.gameLogic.gameState == GameState.Gameplay)
		{
			return;
		}
		if ((!MenuScreen.activeScreen || MenuScreen.activeScreen.autoOrder) && !this.shopMenu.open && !this.storeMenu.open && (!this.missionScreen.open || The.gameLogic.gameState != GameState.MainMenu) && !MenuScreen.GetByName("ErrorPopup").open || this.specialBoatPopup.open)
		{
			MenuScreen.activeScreen = MenuScreen.Open("ExitPopup");
			return;
		}
		if (MenuScreen.GetByName("ErrorPopup").open)
		{
			The.purchaser.CloseErrorPopup();
			return;
		}
		MenuScreen.activeScreen.Back();
	}

	public void CloseGame()
	{
		// Ends the process at once, without calling Var.SaveData first.
		System.Diagnostics.Process.GetCurrentProcess().Kill();
	}

	public void CancelQuit()
	{
		MenuScreen.Close("ExitPopup", false, true);
	}

	/// <summary>
	/// In the GDPR region it shows the KetchappPromo consent screen; elsewhere it opens the privacy
	/// policy link.
	/// </summary>
	public void ShowPrivacyInfo()
	{
		this.ClickFeedback();
		if (KetchappPromo.IsInGDPRCountry())
		{
			KetchappPromo.ShowGDPR();
		}
		else
		{
			Application.OpenURL(Var.privacyPolicyLink);
		}
	}

	/// <summary>
	/// Places the best-distance marker along the bar. The fraction from start to
	/// levelCompleteDistance maps onto -half..+half of the bar width: with a 600-wide bar and a
	/// fraction of 0.25, x is -150. Nothing happens until a best distance above 0 exists.
	/// </summary>
	private void RefreshBestDistance()
	{
		if (Var.bestTravelDistance > 0.0)
		{
			if (!bestPositionRect.gameObject.activeSelf)
			{
				this.bestPositionRect.gameObject.SetActive(true);
			}
			float value = Mathf.Clamp01((float)(Var.bestTravelDistance - Var.levelDistanceStart) / Var.levelCompleteDistance);
			float halfWidth = this.distanceFillArea.rect.width * 0.5f;
			this.bestPositionRect.anchoredPosition = new Vector2(Mathf.Lerp(-halfWidth, halfWidth, value), bestPositionRect.anchoredPosition.y);
		}
	}

	public void ShowCallengeComplete()
	{
	}

	public void HideProgressBar()
	{
		if (!progressBarVisible) return;
		progressBarVisible = false;
		progressBarAnimator.SetTrigger("Hide");
	}

	/// <summary>
	/// Deactivates the object instead of animating it. UnhideProgressBar sees the inactive object
	/// and reactivates it, and sends the Unhide trigger only when the object is still active.
	/// </summary>
	public void HideProgressBarImmediate()
	{
		this.progressBarAnimator.gameObject.SetActive(false);
		this.progressBarVisible = false;
	}

	public void UnhideProgressBar()
	{
		if (progressBarVisible) return;
		if (!this.progressBarAnimator.gameObject.activeSelf)
		{
			this.progressBarAnimator.gameObject.SetActive(true);
		}
		else
		{
			this.progressBarAnimator.SetTrigger("Unhide");
		}
		progressBarVisible = true;
	}

	public void HideCurrency()
	{
		if (!currencyVisible) return;
		currencyVisible = false;
		currencyAnimator.SetTrigger("Hide");
	}

	public void UnhideCurrency()
	{
		if (currencyVisible) return;
		currencyVisible = true;
		currencyAnimator.SetTrigger("Unhide");
	}

	/// <summary>
	/// Passing force sends the trigger even when the flag already matches, which Start uses to
	/// bring the animator in line with the flag.
	/// </summary>
	public void HideBackgroundFade(bool force = false)
	{
		if (!this.backgroundFadeVisible && !force)
		{
			return;
		}
		this.backgroundFadeVisible = false;
		this.backgroundFadeAnimator.SetTrigger("Hide");
	}

	public void ShowBackgroundFade(bool force = false)
	{
		if (this.backgroundFadeVisible && !force)
		{
			return;
		}
		this.backgroundFadeVisible = true;
		this.backgroundFadeAnimator.SetTrigger("Unhide");
	}

	/// <summary>
	/// Plays the target state directly, so there is no fade transition.
	/// </summary>
	public void ShowBackgroundFadeImmediately()
	{
		this.backgroundFadeVisible = true;
		this.backgroundFadeAnimator.Play("Visible", 0);
	}

	public void HideBackgroundFadeImmediately()
	{
		this.backgroundFadeVisible = false;
		this.backgroundFadeAnimator.Play("Hidden", 0);
	}

	public void ToggleDebugConsole()
	{
		this.debugConsole.SetActive(!this.debugConsole.activeSelf);
	}

	public void ClearDebugConsole()
	{
		this.debugConsloeText.text = string.Empty;
	}

	/// <summary>
	/// Each line gets the seconds since startup as a prefix, for example "\n12.5 text".
	/// </summary>
	public void PrintDebugConsole(string text)
	{
		this.debugConsloeText.text += "\n" + Time.realtimeSinceStartup + " " + text;
	}

	/// <summary>
	/// Refused unless the game is in the main menu with the shop and store closed, the player is
	/// not airborne and no blocker is up. The brief blocker stops a double tap from starting twice.
	/// </summary>
	public void StartGame()
	{
		if (this.storeMenu.open || this.shopMenu.open || The.gameLogic.gameState != GameState.MainMenu || The.player.inAir || this.interactivityBlocker.activeSelf)
		{
			return;
		}
		this.StartCoroutine(this.TempDisableInteractivity(0.25f));

		this.playButton.SetActive(false);
		SecretMenu.StartFpsCount();
		if (Var.tutorialCompleted)
		{
			AnalyticsEvent.LevelStart(Var.startingLevel, null);
		}
		else
		{
			AnalyticsEvent.TutorialStart(null, null);
		}
		this.HideCurrency();
		this.UnhideProgressBar();
		this.optionsMenu.Close(true);
		// Fetches the square promo when the wait counter is within 2 of telbetorSquareWaitTime.
		// With a wait time of 5, it fetches from the third wait onward.
		if (Var.telbetorSquareWaits >= Var.telbetorSquareWaitTime - 2 && !Cheats.noAds && Var.adsEnabled)
		{
			KetchappPromo.FetchSquare();
		}
		if (Var.firstRunInSession)
		{
			// Enlarges LeanTween's tween pool once per session. This happens before
			// firstRunInSession is cleared on the next line.
			LeanTween.init(1500);
		}
		Var.firstRunInSession = false;
		MenuScreen.Open(this.inGameScreen);
		this.EnableInteractivity();
		// Once the state is Gameplay, Update keeps the in-game screen open and starts filling the
		// distance bar.
		The.gameLogic.gameState = GameState.Gameplay;
		Var.SaveData();
		gmTerminator.gm.lz_gmst_SendMessageToJava("100", base.gameObject.name, "null");
		BoatPower specificPower;
		foreach (Pawn pawn in The.gameLogic.pawns)
		{
			pawn.StartMoving();
		}
		// A skin with the HeadStart power starts at a forward speed equal to the power's value,
		// with boost particles, a strong haptic pulse and the skin's own boost sound, or
		// boostStartSounds[2] when it has none.
		specificPower = The.player.currentSkin.GetSpecificPower(BoatPower.Type.HeadStart);
		if (specificPower != null)
		{
			The.player.rb.velocity = new Vector3(0f, 0f, specificPower.value);
			The.player.PlayBoostParticles(true);
			Vibration.Impact(2, false);
			AudioClip audioClip = The.sound.boostStartSounds[2];
			if (The.player.currentSkin.startBoostSound != null)
			{
				audioClip = The.player.currentSkin.startBoostSound;
			}
			Audio.PlayClip(audioClip, 1f);
			The.gameCamera.BoostParticles(2);
		}
	}

	/// <summary>
	/// Moves to GameOverCoinsCollected and zeroes the run score. If challenge rewards are queued,
	/// it shows the first one instead of reloading. CloseChallengeCompletePopup calls ResetGame
	/// again in this state, so the queue is worked through until it is empty and the reload then
	/// happens.
	/// </summary>
	public void ResetGame()
	{
		this.fading = true;
		The.gameLogic.gameState = GameState.GameOverCoinsCollected;
		Var.score = 0.0;

		if (The.challanges.unlockedShips.Count > 0)
		{
			ShowUnlockedBoat();
		}
		else
		{
			Var.gameCount++;
			Var.SaveData();
			if (!Cheats.noAds && Var.adsEnabled)
			{
				KetchappPromo.RemoveSquare();
			}
			// The reload waits 0.2 s for the fade. It uses estimated real time, so timeScale does
			// not affect it. All tweens are cancelled first so none is still pending when the
			// scene is replaced.
			this.fadeAnimator.SetTrigger("FadeToBlack");
			debugText = this.debugConsloeText.text;
			Debug.Log("score at game over: " + Var.score);
			LeanTween.delayedCall(0.2f, () => 
			{
				LeanTween.cancelAll();
				SceneManager.LoadScene("Game");
			}).setUseEstimatedTime(true);
		}
	}
	/// <summary>
	/// Runs only once per run, because coinsCollected latches. It freezes the game-over buttons and
	/// counts the displayed run score down from Var.score to 0 over 1.2 s. It then flies min(30,
	/// score) coins into the wallet, so a score of 12 sends 12 coins; the flight ends in ResetGame.
	/// </summary>
	public void CollectPoints(bool isDouble)
	{
		if (this.coinsCollected)
		{
			return;
		}
		this.StartCoroutine(this.TempDisableInteractivity(0.25f));

		this.GameOverDoubleButton.gameObject.SetActive(false);
		if (Var.score < 1.0)
		{
			this.ResetGame();
		}
		this.ClickFeedback();
		this.coinsCollected = true;
		// Clearing the disabled sprites makes the buttons keep their normal image when they are
		// made non-interactable just below.
		if (this.GameOverDoubleButton.interactable)
		{
			SpriteState spriteState = this.GameOverDoubleButton.spriteState;
			spriteState.disabledSprite = null;
			this.GameOverDoubleButton.spriteState = spriteState;
		}
		SpriteState removeAdsSpriteState = this.gameOverRemoveAdsButton.spriteState;
		removeAdsSpriteState.disabledSprite = null;
		this.gameOverRemoveAdsButton.spriteState = removeAdsSpriteState;
		this.GameOverDoubleButton.interactable = false;
		this.GameOverPointsButton.interactable = false;
		this.gameOverRemoveAdsButton.interactable = false;
		this.GameOverDoubleShine.SetActive(false);
		this.GameOverRemoveAdsShine.SetActive(false);
		Vector3 coinStart = this.gameOverCoinStart.position;
		if (isDouble)
		{
			coinStart = this.gameOverDoubleCoinStart.position;
		}
		LeanTween.value(base.gameObject, delegate (float val)
		{
			this.GameOverTotalScore.text = Math.GetNumberWithSuffix(val, 2, false, Var.suffixSize, false);
		}, (float)Var.score, 0f, 1.2f).setEaseOutQuad();
		this.scoreGained = Var.score;
		this.StartCoroutine(CoinFlyEffect(coinStart, primaryCurencyImage.transform, true, (int)System.Math.Min(30f, Var.score), CurrencyType.Primary));
		this.DisableInteractivity();
	}

	/// <summary>
	/// Spawns coinsToShow particles at pos. Each gets a speed of 7 to 13 (the integer Random.Range
	/// excludes 14), a z component forced negative and tripled, and 0 to 14 added upward. After one
	/// real second, the primary counter runs from totalScore - score up to totalScore over 0.5 s:
	/// total 1000 and score 200 count 800 to 1000. The rounding is done in float. Other cases just
	/// wait 2 s. With reset set, it finishes by calling ResetGame.
	/// </summary>
	public IEnumerator CoinFlyEffect(Vector3 pos, Transform target, bool reset, int coinsToShow = 30, CurrencyType type = CurrencyType.Primary, bool useCounter = true)
	{
		Audio.PlayClip(The.sound.coinExplosion, 1f);
		for (int i = 0; i < coinsToShow; i++)
		{
			CurrencyParticle currencyParticle = this.CreateCurrencyParticle(pos, target, type);
			currencyParticle.velocity = UnityEngine.Random.insideUnitSphere.normalized * UnityEngine.Random.Range(7, 14);
			currencyParticle.velocity.z = -Mathf.Abs(currencyParticle.velocity.z);
			currencyParticle.velocity.z = currencyParticle.velocity.z * 3f;
			currencyParticle.velocity.y += UnityEngine.Random.Range(0, 15);
		}
		yield return new WaitForSecondsRealtime(1f);
		if (type == CurrencyType.Primary && useCounter)
		{
			float waitTime = 0f;
			double newScoreValue = Var.totalScore;
			while (waitTime < 1f)
			{
				waitTime += Time.deltaTime / 0.5f;
				newScoreValue = System.Math.Round(Mathf.Lerp((float)(Var.totalScore - Var.score), (float)Var.totalScore, waitTime));
				this.primaryCurrencyText.text = Math.GetNumberWithSuffix(newScoreValue, 2, false, Var.suffixSize, false);
				yield return null;
			}
			yield return new WaitForSecondsRealtime(0.25f);
		}
		else
		{
			yield return new WaitForSecondsRealtime(2f);
		}
		
		if (reset)
		{
			this.ResetGame();
		}
		yield break;
	}

	/// <summary>
	/// Spawns the particle under this canvas object and sets its type and target before Refresh.
	/// </summary>
	public CurrencyParticle CreateCurrencyParticle(Vector3 pos, Transform target, CurrencyType type)
	{
		CurrencyParticle currencyParticle = UnityEngine.Object.Instantiate<CurrencyParticle>(this.currencyParticle, pos, Quaternion.identity, base.transform);
		currencyParticle.type = type;
		currencyParticle.target = target;
		currencyParticle.Refresh();
		return currencyParticle;
	}

	/// <summary>
	/// Blocks repeat calls for one second of real time. It shows the rewarded ad, or pays out at
	/// once when the noAds cheat is on, and raises the blocker while it waits.
	/// </summary>
	public void DoublePoints()
	{
		if (coinsCollected || !canCollectCoins)
		{
			return;
		}
		canCollectCoins = false;
		LeanTween.delayedCall(1f, () => 
		{
			canCollectCoins = true;
		}).setUseEstimatedTime(true);

		if (!Cheats.noAds)
		{
			Ads.ShowRewardedAd(adType.doublePoints);
		}
		else
		{
			DoDoublePoints();
		}
		this.DisableInteractivity();
	}

	public bool CheckInternetConnection()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	public void DoDoublePoints()
	{
		// GameOver already banked the original score, so totalScore gains only what the doubled
		// amount adds to it. The score is then replaced by the doubled amount, so the counter
		// animation in CollectPoints shows the doubled value flying in.
		Var.totalScore += GetDoubleScoreAmount() - Var.score;
		Var.score = GetDoubleScoreAmount();

		// Reports a custom Unity Analytics event for a completed double-up, tagged with the
		// currency.
		string eventName = "doubleUp_complete";
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters.Add("currency", "coins");
		Analytics.CustomEvent(eventName, parameters);

		this.CollectPoints(true);
		usedDouble = true;
	}

	/// <summary>
	/// Wipes Var, deletes challenges.bin from persistentDataPath if it exists, and reloads the
	/// scene so every object starts again from the cleared data.
	/// </summary>
	public void ResetProgress()
	{
		Var.ResetData();
		string challengesPath = Application.persistentDataPath + "/challenges.bin";
		if (System.IO.File.Exists(challengesPath))
		{
			System.IO.File.Delete(challengesPath);
		}
		SceneManager.LoadScene("Game");
	}

	/// <summary>
	/// Opens the app link when the app is installed, otherwise the web link. After 0.5 s,
	/// launchedApp is true only if OnApplicationPause fired in the meantime. The follow is then
	/// saved under webLink, the callback gets the result, and both flags are reset.
	/// </summary>
	public void UseSocial(string webLink, string appLink, bool hasApp, Action<bool> callback)
	{
		if (coinsCollected)
		{
			return;
		}
		StartCoroutine(The.guiControl.TempDisableInteractivity(0.25f));

		clikedSocialButton = true;
		Debug.LogError("MY_LOG: has app: " + hasApp);
		if (hasApp)
		{
			Application.OpenURL(appLink);
		}
		else
		{
			Application.OpenURL(webLink);
		}
		LeanTween.delayedCall(0.5f, () =>
		{
			if (launchedApp)
			{
				Var.SaveSocialFollow(webLink);
			}
			if (callback != null)
			{
				callback(launchedApp);
			}
			launchedApp = false;
			clikedSocialButton = false;
		});
	}

	/// <summary>
	/// Reads the launchedApp field, which UseSocial clears only after it has invoked its callback.
	/// At game over, it unlocks the skin if it is neither owned nor already queued, adds it to the
	/// unlock queue and shows it. In the main menu it hands the skin to the shop's purchase path.
	/// It always clears skinToUnlock and re-enables the shop scroll that OnApplicationPause locked.
	/// </summary>
	public void UnlockSkinSocial(bool lauchedApp)
	{
		if (launchedApp)
		{
			if (The.gameLogic.gameState == GameState.GameOver && 
				!Var.boughtShips.Contains(skinToUnlock.name) && 
				!The.challanges.unlockedShips.Contains(skinToUnlock))
			{
				shopMenu.UnlockSkin(skinToUnlock);
				The.challanges.unlockedShips.Add(skinToUnlock);
				ShowUnlockedBoat();
			}
			if (The.gameLogic.gameState == GameState.MainMenu)
			{
				shopMenu.BuySkinAfterSocial(skinToUnlock);
			}
			
		}
		skinToUnlock = null;
		shopMenu.scrollRect.interactable = true;

	}

	/// <summary>
	/// When a social click is pending, losing focus counts as having left for the app. The shop
	/// scroll is locked until UnlockSkinSocial unlocks it. An open IntegrationLoading screen is
	/// closed.
	/// </summary>
	private void OnApplicationPause()
	{
		if (clikedSocialButton)
		{
			shopMenu.scrollRect.interactable = false;
			clikedSocialButton = false;
			launchedApp = true;
		}
		if (MenuScreen.GetByName("IntegrationLoading").open)
		{
			MenuScreen.GetByName("IntegrationLoading").Close();
		}
	}
	
	/// <summary>
	/// After 0.5 s, if no app launch was seen, it falls back to opening the web link.
	/// </summary>
	public IEnumerator CheckApp(string webLink)
	{
		yield return new WaitForSeconds(0.5f);
		if (!launchedApp)
		{
			Application.OpenURL(webLink);
			launchedApp = false;
		}
	}

	public void RateButton()
	{
	}

	public void InstagramButton()
	{
	}

	public void FacebookButton()
	{
	}

	/// <summary>
	/// Logs an analytics share event and opens the Twitter follow link, with no callback.
	/// </summary>
	public void TwitterButton()
	{
		if (coinsCollected)
		{
			return;
		}
		AnalyticsEvent.SocialShare(ShareType.None, SocialNetwork.Twitter, null, null, null);

		this.UseSocial(Var.twitterWebLink, Var.twitterAppLink, MobileUtility.CheckTwitter(), null);
		this.ClickFeedback();
	}

	public void GoogleLogin()
	{
		GameLogic.SocialLogIn();
	}

	public void GoogleLeaderboards()
	{
		GameLogic.ShowLeaderboard();
	}

	public void KetchappPromoShow()
	{
		KetchappPromo.RequestKetchappPromo();
	}

	public void KetchappSquareFetch()
	{
		KetchappPromo.FetchSquare();
	}

	public void KetchappSquareShow()
	{
	}

	/// <summary>
	/// Records the end of a run. Stats and scoring happen only on the first call per run (the
	/// scoreAdded guard). Then, after uiDelayTime, it shows one of three things: the lucky-find
	/// screen once when a mystery box was collected, the first after-tutorial results pass (mission
	/// screen or game over), or otherwise the game-over screen.
	/// </summary>
	public void GameOver(GameOverType type, float uiDelayTime = 0.3f)
	{
		Var.lastRaceWasLost = false;
		SecretMenu.StopFpsCount();
		switch (type)
		{
			case GameOverType.None:
				break;
			case GameOverType.Crash:
				break;
			case GameOverType.LoseRace:
				if (!scoreAdded)
				{
					Var.lostRaceCount++;
				}
				Var.lastRaceWasLost = true;
				break;
			case GameOverType.WinRace:
				break;
		}
		Renderer[] meshes = The.player.transform.GetComponentsInChildren<Renderer>();
		for (int i = 0; i < meshes.Length; i++)
		{
			// Moves every renderer under the player to layer 9.
			meshes[i].gameObject.layer = 9;
		}
		The.gameLogic.gameState = GameState.GameOver;
		The.gameLogic.gameOverType = type;
		if (The.player.transform.position.z > Var.bestTravelDistance)
		{
			Var.bestTravelDistance = The.player.transform.position.z;
		}
		if (!scoreAdded)
		{
			if (type == GameOverType.LoseRace || type == GameOverType.WinRace)
			{
				// The place bonus index is min(position, table length) - 1, so places beyond the
				// table use its last entry: with 5 bonuses, place 7 reads index 4. The bonus is
				// multiplied by the earnings multiplier. The race position must be at least 1.
				Var.score += The.gameLogic.placeBonuses[Mathf.Min(The.player.racePosition, The.gameLogic.placeBonuses.Length) - 1] * Var.GetEarningsMultiplier(Var.earningLevel);
			}
			Var.totalScore += Var.score;
			scoreAdded = true;
			// If the run used a temporarily selected ship that was on trial and has powers, the
			// special boat popup is flagged for the next Start. The temporary selection and every
			// skin's tryShip flag are then cleared.
			if (Var.tempSelectedShip == The.player.currentSkin.name)
			{
				if (The.player.currentSkin.HasPowers() && The.player.currentSkin.tryShip)
				{
					Var.needsSpecialBoatPopup = true;
					Var.triedShipName = The.player.currentSkin.name;
				}
				Var.tempSelectedShip = null;
				foreach (ShipSkin skin in The.gameLogic.shipSkins)
				{
					skin.tryShip = false;
				}
			}
			Var.SaveData();
		}
		// Fetches a rewarded ad now, so ShowGameOver can find it available when it decides on the
		// try-boat offer.
		if (!Heyzap.HZIncentivizedAd.IsAvailable())
		{
			Heyzap.HZIncentivizedAd.Fetch();
		}
		if (Var.mysteryBoxCollected && !luckyFindShown && Var.tutorialCompleted)
		{
			luckyFindShown = true;
			LeanTween.delayedCall(uiDelayTime, () =>
			{
				MenuScreen.Open(luckyFindScreen);
				this.EnableInteractivity();
			});
		}
		else if (!challangesShow && Var.tutorialCompleted)
		{
			challangesShow = true;
			// The rate-us popup is flagged for the next load when a finished race is on
			// rateUsLevel and the popup has not been shown before. Wave jumps are jumps minus ramp
			// jumps: 12 jumps with 5 ramp jumps add 7.
			if (The.gameLogic.gameOverType == GameOverType.LoseRace || The.gameLogic.gameOverType == GameOverType.WinRace)
			{
				if (!Var.rateUsPopUpShown)
				{
					if (Var.startingLevel == Var.rateUsLevel)
					{
						Var.needsRateUsPopup = true;
					}
				}
				Var.timesFinished++;
				Var.timesFinishedTotal++;
			}
			if (The.player.racePosition == 1)
			{
				Var.timesWon++;
				Var.timesWonTotal++;
			}
			Var.coinsEarned += (int)Var.score;
			Var.coinsEarnedTotal += (int)Var.score;
			int newWaveJumps = Var.jumps - Var.rampJumps;
			Var.waveJumps += newWaveJumps;
			Var.waveJumpsTotal += newWaveJumps;

			The.challanges.CheckGameOverChallanges();

			// While some missions are unfinished, the mission screen opens first. Closing it in
			// the GameOver state calls GameOver again, which now takes the last branch because
			// challangesShow is set.
			if (The.guiControl.missionScreen.AllMissionsComplete())
			{
				LeanTween.delayedCall(uiDelayTime, () =>
				{
					The.guiControl.ShowGameOver(The.gameLogic.gameOverType);
				});
			}
			else
			{
				LeanTween.delayedCall(uiDelayTime, () =>
				{
					The.guiControl.ShowBackgroundFade();
					MenuScreen.Open(this.missionScreen);
					this.EnableInteractivity();
				});
			}
		}
		else
		{
			if (type == GameOverType.Crash)
			{
				// A crash plays perfectSound 0.25 s after the results appear.
				LeanTween.delayedCall(uiDelayTime + 0.25f, () =>
				{
					Audio.PlayClip(The.sound.perfectSound, 1f);
				});
			}
			LeanTween.delayedCall(uiDelayTime, () =>
			{
				The.guiControl.ShowGameOver(The.gameLogic.gameOverType);
			});
		}
	}

	/// <summary>
	/// Shows the first queued unlocked skin. Its preview grows from scale 0 to 1 with an overshoot
	/// over 0.4 s, after a 0.1 s delay. The skin is kept in currentlyUnlockedSkin for
	/// CloseBoatPopup and removed from the queue.
	/// </summary>
	public void ShowUnlockedBoat()
	{
		if (The.challanges.unlockedShips.Count > 0)
		{
			
			Audio.PlayClip(The.sound.challengeCompletedPopup, 1f);
			Vibration.Notification(IosTapticFeedback.NotificationFeedback.Success);

			this.chellangeCompletePopup.gameObject.SetActive(false);
			MenuScreen.Open(this.chellangeCompletePopup);
			this.EnableInteractivity();
			currentlyUnlockedSkin = The.challanges.unlockedShips[0];
			this.challangeCompleteShipPos.localScale = Vector3.zero;
			LeanTween.delayedCall(0.1f, () =>
			{
				LeanTween.value(base.gameObject, delegate (float val)
				{
					challangeCompleteShipPos.localScale = Vector3.one * val;
				}, 0, 1, 0.4f).setEaseOutBack();
			});


			this.shopMenu.CreateShopObject(this.challangeCompleteShipPos, currentlyUnlockedSkin, this.chellangeCompletePopup.gameObject.GetComponent<CanvasGroup>());
			The.challanges.unlockedShips.RemoveAt(0);
		}
	}

	/// <summary>
	/// Equipping saves the skin name. The player's model changes at once only in the main menu; in
	/// any other state only the saved name changes.
	/// </summary>
	public void CloseBoatPopup(bool equipBoat)
	{
		if (equipBoat)
		{
			Var.selectedShipName = currentlyUnlockedSkin.name;
			if (The.gameLogic.gameState == GameState.MainMenu)
			{
				The.player.SetSkin(Var.selectedShipName);
			}
			Var.SaveData();	
		}
		MenuScreen.Close(this.chellangeCompletePopup, false, true);
	}
	/// <summary>
	/// Closes the mission screen and continues the flow for the current state. In GameOver it
	/// re-runs GameOver with no delay; in GameOverCoinsCollected it calls ResetGame again.
	/// </summary>
	public void CloseChallengeCompletePopup(bool equipBoat) 
	{
		MenuScreen.Close(this.missionScreen, false, true);
		switch (The.gameLogic.gameState)
		{
			case GameState.MainMenu:
				MenuScreen.Open(this.mainScreen);
				this.EnableInteractivity();
				break;
			case GameState.Gameplay:
				break;
			case GameState.GameOver:
				this.GameOver(The.gameLogic.gameOverType, 0f);
				break;
			case GameState.GameOverCoinsCollected:
				this.ResetGame();
				break;
		}
	}

	/// <summary>
	/// After one second it opens RevivePopup and drains reviveBar from 1 to 0 over 5 s, coloured
	/// along fuelGradient. If the drain finishes, CancelRevive ends the run. DoRevive stops the
	/// drain through reviveID.
	/// </summary>
	public void ShowRevive()
	{
		LeanTween.delayedCall(1f, () =>
		{
			MenuScreen.Open("RevivePopup");
			this.EnableInteractivity();
			reviveID = LeanTween.value(base.gameObject, delegate (float val)
			{
				this.reviveBar.fillAmount = val;
				this.reviveBar.color = this.fuelGradient.Evaluate(val);
			}, 1f, 0f, 5f).setEaseOutQuad().setOnComplete(new Action(this.CancelRevive)).id;
		});
		this.reviveShown = true;
	}

	/// <summary>
	/// With showInt false, nothing happens. Otherwise it fills in and opens the results screen,
	/// updates bests and decides on at most one offer button.
	/// </summary>
	public void ShowGameOver(GameOverType type, bool showInt = true)
	{
		if (showInt)
		{
			this.tutorialUI.SetActive(false);
			if (Var.tutorialCompleted)
			{
				// The interstitial counter grows by a step chosen by run progress z /
				// levelCompleteDistance: 0.5 falls in the 40-60 step. At or past 1, only race
				// endings add interstitialGain100. Any other ending there keeps the initial 0-20
				// step.
				float progress = The.player.transform.position.z / Var.levelCompleteDistance;
				int gain = Var.interstitialGain0to20;
				if (progress < 0.2f)
				{
					gain = Var.interstitialGain0to20;
				}
				else if (progress < 0.4f)
				{
					gain = Var.intersitialGain20to40;
				}
				else if (progress < 0.6f)
				{
					gain = Var.interstitialGain40to60;
				}
				else if (progress < 0.8f)
				{
					gain = Var.interstitialGain60to80;
				}
				else if (progress < 1f)
				{
					gain = Var.interstitialGain80to100;
				}
				else if (The.gameLogic.gameOverType == GameOverType.LoseRace || The.gameLogic.gameOverType == GameOverType.WinRace)
				{
					gain = Var.interstitialGain100;
				}
				Var.interstitialCount += gain;
			}
			if (The.player.racePosition == 1)
			{
				The.player.DisableCrown();
			}
			this.UnhideCurrency();
			if (The.player.totalFlipCount > Var.bestFlipsInRun)
			{
				Var.bestFlipsInRun = The.player.totalFlipCount;
			}
			this.GameOverDoubleButton.interactable = false;
			this.doubleButtonShine.SetActive(false);
			if (Var.score > Var.bestEndOfRunScore)
			{
				Var.bestEndOfRunScore = Var.score;
			}
			LeanTween.value(base.gameObject, delegate (float val)
			{
				The.player.engineGameSound.volume = val;
			}, The.player.engineGameSound.volume, 0f, 1f).setEaseInQuad();
			Var.bestDistance = System.Math.Max(Var.bestDistance, The.player.distance);
			Var.bestRacePosition = Mathf.Min(Var.bestRacePosition, The.player.racePosition);
			this.GameOverDistance.text = The.player.racePosition.ToString() + Math.GetLastIntegerSuffix(The.player.racePosition);
			MenuScreen.Open(this.gameOverMenu);
			this.EnableInteractivity();
			this.gameOverMenu.anim.SetBool("FirstPlace", type == GameOverType.WinRace);
			this.gameOverMenu.anim.SetTrigger("Open");
			this.UnhideProgressBar();
			// Shows the full run score first. For race endings, GameOverCoinCountSequence then
			// starts it again from 0.
			this.GameOverTotalScore.text = Math.GetNumberWithSuffix(Var.score, 2, false, Var.suffixSize, false);
			this.SetTotalScoreText(Var.score);
			if (type == GameOverType.LoseRace || type == GameOverType.WinRace)
			{
				this.StartCoroutine(this.GameOverCoinCountSequence(type));
			}
			this.GameOverDoubleText.text = Math.GetNumberWithSuffix(GetDoubleScoreAmount(), 2, false, Var.suffixSize, false);
			The.player.GameOver();
			this.gameOverCrashedHolder.SetActive(false);
			this.gameOverPlaceHolder.SetActive(false);
			this.gameOverFirstPlaceHolder.SetActive(false);
			this.gameOverTutorialHolder.SetActive(false);
			switch (type)
			{
				case GameOverType.Crash:
					this.RandomChooseSocialButton();
					this.gameOverCrashedHolder.SetActive(true);
					AnalyticsEvent.LevelFail(Var.startingLevel, null);
					switch (The.gameLogic.initialCrashType)
					{
						case Pawn.SpecificCrashType.SolidCrash:
							this.gameOverCrashDesc.text = "拖动以控制空中的船";
							break;
						case Pawn.SpecificCrashType.ObstacleCrash:
							this.gameOverCrashDesc.text = "释放以停止翻转";
							break;
						case Pawn.SpecificCrashType.Sinking:
							this.gameOverCrashDesc.text = "释放以停止翻转";
							break;
					}
					break;
				case GameOverType.LoseRace:
					this.RandomChooseSocialButton();
					this.gameOverPlaceHolder.SetActive(true);
					AnalyticsEvent.LevelComplete(Var.startingLevel, null);
					// A lost race alternates between two hints by the parity of lostRaceCount.
					if (Math.IsEven(Var.lostRaceCount))
					{
						this.GameOverSimplePlaceDesc.text = "翻转越多，速度越快";
					}
					else
					{
						this.GameOverSimplePlaceDesc.text = "赢得前进的竞赛";
					}
					break;
				case GameOverType.WinRace:
					LeanTween.delayedCall(0.5f, () =>
					{
						The.gameCamera.FinishlineEffects();
					});
					AnalyticsEvent.LevelUp(Var.startingLevel, null);
					AnalyticsEvent.LevelComplete(Var.startingLevel, null);
					// A win moves to the next level and resets the per-level bests.
					// bestRacePosition is set to 1000, so any place beats it. After a successful
					// sign-in, the new level goes to the leaderboard.
					Var.startingLevel++;
					Var.bestRacePosition = 1000;
					Var.bestTravelDistance = 0.0;
					Var.timesUpgradedInLevel = 0;
					this.gameOverFirstPlaceHolder.SetActive(true);
					this.gameOverSocialButtonIcon.sprite = The.resources.sprites.rateIcon;
					if (Var.hadSuccessfulLogin)
					{
						GameLogic.OnAddScoreToLeaderborad(Var.startingLevel);
					}
					Debug.Log("Race won!");
					break;
			}
			// Every offer button is hidden first. After the tutorial, the try-boat setup wins if a
			// rewarded ad is ready, a try boat exists and a 0..1 roll falls below
			// AdRule_tryBoatPercentage. Otherwise a second roll against
			// AdRule_boatsForGemsPercentage may set up an affordable boat to buy.
			this.GameOverDoubleButton.gameObject.SetActive(false);
			this.gameOverRemoveAdsButton.gameObject.SetActive(false);
			this.gameOverDuckyButton.gameObject.SetActive(false);
			this.gameOverBuyBoatButton.SetActive(false);
			this.gameOverTryBoatButton.SetActive(false);
			this.gameOverGemsForAdsButton.SetActive(false);
			this.gameOverGemsForFollowButton.SetActive(false);
			if (Var.tutorialCompleted)
			{
				gameOverSkinToBuy = this.GetAffordableBoat();
				ShipSkin tryBoat = GetTryBoat();
				if (Heyzap.HZIncentivizedAd.IsAvailable() && tryBoat != null && UnityEngine.Random.value < Var.AdRule_tryBoatPercentage)
				{
					SetupTryBoatButton(tryBoat);
				}
				else if (UnityEngine.Random.value < Var.AdRule_boatsForGemsPercentage && gameOverSkinToBuy != null)
				{
					SetupBuyBoatButton(gameOverSkinToBuy);
				}
			}
			else
			{
				// The tutorial run's results hide the race panels and offers and shift the
				// contents by tutorialGameOverOffset. The tutorial is then marked complete and the
				// challenges are reset.
				this.gameOverPlaceHolder.SetActive(false);
				this.gameOverFirstPlaceHolder.SetActive(false);
				this.gameOverTutorialHolder.SetActive(true);
				AnalyticsEvent.TutorialComplete(null, null);
				this.GameOverDoubleButton.gameObject.SetActive(false);
				this.gameOverSmallButtonHolder.SetActive(false);
				this.gameOverDuckyButton.gameObject.SetActive(false);
				this.gameOverBuyBoatButton.SetActive(false);
				this.gameOverContents.anchoredPosition = new Vector2(0, tutorialGameOverOffset);
				Var.tutorialCompleted = true;
				Challenges.ResetChallenges();
			}
			this.gameOverLeaderboardsButton.gameObject.SetActive(false);
			this.gameOverSocialButton.gameObject.SetActive(false);
			this.gameOverTwitterButton.gameObject.SetActive(false);
			Var.SaveData();
		}
	}

	/// <summary>
	/// Takes the larger of 50 × the earnings multiplier and twice the rounded score. With
	/// multiplier 2, a score of 30.4 gives max(100, 60) = 100, and a score of 80 gives 160.
	/// </summary>
	private float GetDoubleScoreAmount()
	{
		return Mathf.Max(50f * Var.GetEarningsMultiplier(Var.earningLevel), (float)(System.Math.Round((float)Var.score) * 2));
	}

	/// <summary>
	/// Each branch sets the icon and links and returns as soon as it picks a network. First a coin
	/// flip, allowed only when TelbetorFollowAvailable is true, picks between the telbetor and
	/// rennotra flag sets. A roll r then tries Facebook when r &lt; 0.33 or both others are
	/// followed, then Instagram when r &lt; 0.67 or another is followed, then Twitter, skipping any
	/// network already followed. If all are followed, the links keep their previous values.
	/// </summary>
	private void SetupGemsForSocialButton()
	{
		this.gameOverGemsForFollowButton.SetActive(false);
		this.gameOverGemsForFollowText.text = "+" + Var.gemsForFollow + " Gems";
		if (UnityEngine.Random.value > 0.5f && Var.TelbetorFollowAvailable())
		{
			this.gameOverFollowCompanyText.text = "Northwind Games";
			float random = UnityEngine.Random.value;
			if (random < 0.33f || (Var.telbetorInstagramFollow && Var.telbetorTwitterFollow))
			{
				if (!Var.telbetorFbFollow)
				{
					this.gameOverFollowNetworkImage.sprite = The.resources.sprites.facebookButtonIcon;
					socialAppLink = Var.facebookAppLinkAndroid;
					socialWebLink = Var.facebookWebLink;
					socialHasApp = MobileUtility.CheckFacebook();
					return;
				}
			}
			if (random < 0.67f || (Var.telbetorFbFollow || Var.telbetorTwitterFollow))
			{
				if (!Var.telbetorInstagramFollow)
				{
					this.gameOverFollowNetworkImage.sprite = The.resources.sprites.instagramButtonIcon;
					socialAppLink = Var.instagramAppLink;
					socialWebLink = Var.instagramWebLink;
					socialHasApp = MobileUtility.CheckInstagram();
					return;
				}
			}
			if (!Var.telbetorTwitterFollow)
			{
				this.gameOverFollowNetworkImage.sprite = The.resources.sprites.twitterButtonIcon;
				socialAppLink = Var.twitterAppLink;
				socialWebLink = Var.twitterWebLink;
				socialHasApp = MobileUtility.CheckTwitter();
			}
		}
		else
		{
			this.gameOverFollowCompanyText.text = "Rennotra";
			float random = UnityEngine.Random.value;
			if (random < 0.33f || (Var.rennotraInstagramFollow && Var.rennotraTwitterFollow))
			{
				if (!Var.rennotraFbFollow)
				{
					this.gameOverFollowNetworkImage.sprite = The.resources.sprites.facebookButtonIcon;
					socialAppLink = Var.facebookAppLinkAndroidRennotra;
					socialWebLink = Var.facebookWebLinkRennotra;
					socialHasApp = MobileUtility.CheckFacebook();
					return;
				}
			}
			if (random < 0.67f || (Var.rennotraFbFollow || Var.rennotraTwitterFollow))
			{
				if (!Var.rennotraInstagramFollow)
				{
					this.gameOverFollowNetworkImage.sprite = The.resources.sprites.instagramButtonIcon;
					socialAppLink = Var.instagramAppLinkRennotra;
					socialWebLink = Var.instagramWebLinkRennotra;
					socialHasApp = MobileUtility.CheckInstagram();
					return;
				}
			}
			if (!Var.rennotraTwitterFollow)
			{
				this.gameOverFollowNetworkImage.sprite = The.resources.sprites.twitterButtonIcon;
				socialAppLink = Var.twitterAppLinkRennotra;
				socialWebLink = Var.twitterWebLinkRennotra;
				socialHasApp = MobileUtility.CheckTwitter();
			}
		}
	}

	/// <summary>
	/// Stores the skin name in ShopMenu.tryBoat and fills in the label and 3D preview. The button
	/// object stays inactive here.
	/// </summary>
	private void SetupTryBoatButton(ShipSkin skinToTry)
	{
        ShopMenu.tryBoat = skinToTry.name;
        this.gameOverTryBoatButton.SetActive(false);
		this.gameOverTryBoatName.text = "Try " + skinToTry.shipTitle;
		InstantiateBoatOnButton(skinToTry, gameOverTryButtonGraphicsHolder);
	}

	/// <summary>
	/// A real-money skin shows the store price from the purchaser, or "BUY" when that price is null
	/// or blank. A gem skin shows its price with the diamond icon. The shine is moved to the
	/// preview's graphicsCenter.
	/// </summary>
	private void SetupBuyBoatButton(ShipSkin skinToBuy)
	{
		this.gameOverBuyBoatButton.SetActive(false);
		this.gameOverBuyBoatName.text = skinToBuy.shipTitle;
		if (skinToBuy.buyForRealCurrency)
		{
			string text = string.Empty;
			text = The.purchaser.GetPrice(skinToBuy.androidPurchaseString);
			if (text == null || text.Trim() == string.Empty)
			{
				text = "BUY";
			}
			this.gameOverBuyCost.text = text;
			this.GameOverBuyDiamondIcon.SetActive(false);
		}
		else
		{
			this.gameOverBuyCost.text = skinToBuy.price.ToString();
			this.GameOverBuyDiamondIcon.SetActive(true);
		}
		Transform boatPreview = InstantiateBoatOnButton(skinToBuy, gameOverBuyButtonGraphicsHolder);
		this.gameOverBuyBoatShine.transform.position = boatPreview.GetComponent<ShipSkin>().graphicsCenter.position;
	}

    /// <summary>
    /// Destroy is deferred to the end of the frame, so the old preview stays under parent until
    /// then. The copy uses the skin's uiOffset and uiScale and is moved to Unity's built-in UI
    /// layer 5. Reading .materials gives per-renderer material instances, so switching to the
    /// opaque shader with _Curve 0 leaves the prefab's shared materials untouched.
    /// </summary>
    internal Transform InstantiateBoatOnButton(ShipSkin skin, Transform parent)
	{

        foreach (Transform child in parent)
		{
            UnityEngine.Object.Destroy(child.gameObject);
		}
        Transform skinTransform = UnityEngine.Object.Instantiate(skin, parent).transform;
		skinTransform.localPosition = skin.uiOffset;
		skinTransform.localRotation = Quaternion.identity;
		skinTransform.localScale = Vector3.one * skin.uiScale;
		foreach (Transform descendant in skinTransform.GetComponentsInChildren<Transform>(true))
		{
			descendant.gameObject.layer = 5;
		}
		foreach (MeshRenderer meshRenderer in skinTransform.GetComponentsInChildren<MeshRenderer>(true))
		{
			foreach (Material material in meshRenderer.materials)
			{
				material.shader = The.resources.shaders.standardOpaque;
				material.SetFloat("_Curve", 0f);
			}
		}
		return skinTransform;
    }

	/// <summary>
	/// Timeline in real time: after 0.25 s the cup pours and the text reads 0. After 0.2 s more, a
	/// win beyond level 1 adds falling coins. After another 0.2 s, the score counts from 0 to
	/// Var.score over 0.5 s and the pour stops.
	/// </summary>
	private IEnumerator GameOverCoinCountSequence(GameOverType type)
	{
		float waitTime = 0f;
		double newScoreValue = 0.0;
		yield return new WaitForSecondsRealtime(0.25f);
		this.gameOverCupAnimator.SetTrigger("Pour");
		this.SetTotalScoreText(newScoreValue);
		yield return new WaitForSecondsRealtime(0.2f);
		if (type == GameOverType.WinRace && Var.startingLevel > 1)
		{
			this.StartCoroutine(this.GameOverCoinPouringSequence());
		}
		yield return new WaitForSecondsRealtime(0.2f);
		while (waitTime < 1f)
		{
			waitTime += Time.unscaledDeltaTime / 0.5f;
			newScoreValue = Mathf.Lerp(0f, (float)Var.score, waitTime);
			this.SetTotalScoreText(newScoreValue);
			yield return null;
		}
		this.gameOverCupAnimator.SetTrigger("StopPouring");
		yield break;
	}

	/// <summary>
	/// Each step spawns one coin and waits 0.05 s, but advances by one frame's unscaled delta
	/// divided by 0.1. At 60 fps that is about 0.17 per step, so roughly six coins fall.
	/// </summary>
	private IEnumerator GameOverCoinPouringSequence()
	{
		float waitTime = 0f;
		while (waitTime < 1f)
		{
			CurrencyParticle currencyParticle = this.CreateCurrencyParticle(this.GameOverCupCenter.position, this.GameOverTotalScore.transform, CurrencyType.Primary);
			currencyParticle.pauseBeforeMovement = false;
			currencyParticle.targetSpeed = 3f;
			currencyParticle.velocity = new Vector3(UnityEngine.Random.Range(1, 6), -3f, 0f);
			waitTime += Time.unscaledDeltaTime / 0.1f;
			yield return new WaitForSecondsRealtime(0.05f);
		}
		yield break;
	}

	private void SetTotalScoreText(double value)
	{
		this.GameOverTotalScore.text = Math.GetNumberWithSuffix(value, 2, false, Var.suffixSize, false);
	}

	/// <summary>
	/// A 50/50 roll picks the Facebook or Instagram icon and adds a matching click listener.
	/// </summary>
	private void RandomChooseSocialButton()
	{
		Button.ButtonClickedEvent onClick = this.gameOverSocialButton.onClick;
		if (UnityEngine.Random.value > 0.5f)
		{
			this.gameOverSocialButtonIcon.sprite = The.resources.sprites.facebookIcon;
			onClick.AddListener(delegate
			{
				this.FacebookButton();
			});
		}
		else
		{
			this.gameOverSocialButtonIcon.sprite = The.resources.sprites.instagramIcon;
			onClick.AddListener(delegate
			{
				this.InstagramButton();
			});
		}
	}

	public void RevivePlayer()
	{
		Ads.ShowRewardedAd(adType.revive);
	}

	/// <summary>
	/// Adds every skin not yet owned to the bought list and saves. Each skin appears only once.
	/// </summary>
	public void AddAllShips()
	{
		foreach (ShipSkin skin in The.gameLogic.shipSkins)
		{
			if (!Var.boughtShips.Contains(skin.name))
			{
				Var.boughtShips.Add(skin.name);
				Debug.Log("Bought ships CHEAT!");
			}
		}
		Var.SaveShopData();
	}

	/// <summary>
	/// Selects and applies boughtShips[0], so Var.ClearShips must leave at least one ship in the
	/// list.
	/// </summary>
	public void ClearAllShips()
	{
		Var.ClearShips();
		Var.selectedShipName = Var.boughtShips[0];
		Var.tempSelectedShip = null;
		The.player.SetSkin(Var.boughtShips[0]);
		Debug.Log("Remove ships CHEAT!");
		Var.SaveShopData();
	}

	public void ShowLeaderboard()
	{
		StartCoroutine(TempDisableInteractivity(0.25f));

		GameLogic.OnAddScoreToLeaderborad(Var.startingLevel);
		GameLogic.ShowLeaderboard();
		ShowBlocker("Opening leaderboard...");
		this.ClickFeedback();
	}

	/// <summary>
	/// A Fisher–Yates shuffle of the skin indices makes each qualifying skin equally likely to come
	/// first. The result is the first skin that is unowned, affordable with gems, not sold for real
	/// money and not unlocked through a social challenge. With no skins or no match, it returns
	/// null.
	/// </summary>
	public ShipSkin GetAffordableBoat()
	{
		int[] array = new int[The.gameLogic.shipSkins.Length];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = i;
		}
		int remaining = array.Length;

		while (remaining > 1)
		{
			remaining--;
			int swapIndex = UnityEngine.Random.Range(0, remaining + 1);
			int swapped = array[swapIndex];
			array[swapIndex] = array[remaining];
			array[remaining] = swapped;
		}

		for (int j = 0; j < array.Length; j++)
		{
			ShipSkin shipSkin = The.gameLogic.shipSkins[array[j]];
			if (!Var.boughtShips.Contains(shipSkin.name) &&
				Var.secondCurrency >= shipSkin.price &&
				!shipSkin.buyForRealCurrency &&
				shipSkin.challengeType != ChallengeType.Facebook &&
				shipSkin.challengeType != ChallengeType.Twitter &&
				shipSkin.challengeType != ChallengeType.Instagram)
			{
				return shipSkin;
			}
		}
		return null;
	}

	/// <summary>
	/// Candidates must have powers, allow trial and differ from the current skin. They are shuffled
	/// in the same way, and the first unowned one without a social-challenge unlock is returned, or
	/// null.
	/// </summary>
	public ShipSkin GetTryBoat()
	{
		List<ShipSkin> shipsToTry = new List<ShipSkin>();
		foreach (ShipSkin skin in The.gameLogic.shipSkins)
		{
			if (skin.HasPowers() && skin.canTry && skin.name != The.player.currentSkin.name)
			{
				shipsToTry.Add(skin);
			}
		}

		int[] array = new int[shipsToTry.Count];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = i;
		}
		int remaining = array.Length;

		while (remaining > 1)
		{
			remaining--;
			int swapIndex = UnityEngine.Random.Range(0, remaining + 1);
			int swapped = array[swapIndex];
			array[swapIndex] = array[remaining];
			array[remaining] = swapped;
		}
		for (int j = 0; j < array.Length; j++)
		{
			ShipSkin shipSkin = shipsToTry[array[j]];
			if (!Var.boughtShips.Contains(shipSkin.name) &&				
				shipSkin.challengeType != ChallengeType.Facebook &&
				shipSkin.challengeType != ChallengeType.Twitter &&
				shipSkin.challengeType != ChallengeType.Instagram)
			{
				return shipSkin;
			}
		}
		return null;
	}

	/// <summary>
	/// Hides the results animation, then opens the special boat popup for the chosen skin after
	/// 0.15 s. An active square promo is removed.
	/// </summary>
	public void GameOverBuyBoat()
	{
		specialBoatPopup.shipSkin.skin = gameOverSkinToBuy;
		gameOverMenu.anim.ResetTrigger("Open");
		gameOverMenu.anim.SetBool("FirstPlace", false);
		gameOverMenu.anim.SetTrigger("Hide");
		LeanTween.delayedCall(0.15f, () => 
		{ 
			this.specialBoatPopup.Open(true, true);			
		});
		if (ketchappSquareActive)
		{
			KetchappPromo.RemoveSquare();
		}
	}

	public void GameOverTryBoat()
	{
		Ads.ShowRewardedAd(adType.tryBoat);
	}
	public void GemsForAds()
	{
		DisableInteractivity();
		Ads.ShowRewardedAd(adType.gemsForAd);
	}

	/// <summary>
	/// Counts today's gem ad. At game over it also collects the coins, which ends in the reload,
	/// and flies 20 gems from the game-over gem. Elsewhere the gems fly from the current store
	/// offer, if there is one. The gem counter animates from the old total to the new one over 1.2
	/// s, starting 0.8 s later.
	/// </summary>
	public void GemsForAdsCallback()
	{
		Var.gemsForAdsToday++;
		if (The.gameLogic.gameState == GameState.GameOver || The.gameLogic.gameState == GameState.GameOverCoinsCollected)
		{
			CollectPoints(false);
			this.StartCoroutine(CoinFlyEffect(this.gameOverGemsForAdsGem.position, this.secondaryCurrencyText.transform, false, 20,
				CurrencyType.Secondary));
		}
		else
		{
			if (StoreCard.currentOffer != null)
			{
				this.StartCoroutine(CoinFlyEffect(StoreCard.currentOffer.position, this.secondaryCurrencyText.transform, false, 20,
					CurrencyType.Secondary));
			}
			StoreCard.currentOffer = null;
		}
		Var.secondCurrency += Var.gemsForAd;
		LeanTween.delayedCall(0.8f, () =>
		{
			LeanTween.value(base.gameObject, delegate (float val)
			{
				this.secondaryCurrencyText.text = Math.GetNumberWithSuffix(val, 2, false, Var.suffixSize, false);
			}, Var.secondCurrency - Var.gemsForAd, Var.secondCurrency, 1.2f).setEaseOutQuad();
		});
		if (this.storeMenu.open)
		{
			this.storeMenu.Refresh(false);
		}
		Var.SaveData();
		EnableInteractivity();
	}

	/// <summary>
	/// Same payout flow as the gem ad outside game over, with 15 particles and Var.gemsForTime
	/// gems.
	/// </summary>
	public void GemsForTimeComplete()
	{
		if (StoreCard.currentOffer != null)
		{
			this.StartCoroutine(CoinFlyEffect(StoreCard.currentOffer.position, this.secondaryCurrencyText.transform, false, 15,
				CurrencyType.Secondary));
		}
		StoreCard.currentOffer = null;
		Var.secondCurrency += Var.gemsForTime;
		LeanTween.delayedCall(0.8f, () =>
		{
			LeanTween.value(base.gameObject, delegate (float val)
			{
				this.secondaryCurrencyText.text = Math.GetNumberWithSuffix(val, 2, false, Var.suffixSize, false);
			}, Var.secondCurrency - Var.gemsForTime, Var.secondCurrency, 1.2f).setEaseOutQuad();
		});
		if (The.guiControl.storeMenu.open)
		{
			The.guiControl.storeMenu.Refresh(false);
		}
		Var.SaveData();
	}

	public void GemsForFollow()
	{
		this.UseSocial(socialWebLink, socialAppLink, socialHasApp, GemsForFollowCallback);
	}

	/// <summary>
	/// Pays only when UseSocial saw the app or page open. The blocker is cleared either way.
	/// </summary>
	public void GemsForFollowCallback(bool appOpened)
	{
		if (appOpened)
		{
			this.StartCoroutine(CoinFlyEffect(this.gameOverGemsForFollowGem.position, this.secondaryCurrencyText.transform, false, 20,
				CurrencyType.Secondary));
			CollectPoints(false);
			Var.secondCurrency += Var.gemsForFollow;
			LeanTween.delayedCall(0.8f, () =>
			{
				LeanTween.value(base.gameObject, delegate (float val)
				{
					this.secondaryCurrencyText.text = Math.GetNumberWithSuffix(val, 2, false, Var.suffixSize, false);
				}, Var.secondCurrency - Var.gemsForFollow, Var.secondCurrency, 1.2f).setEaseOutQuad();
			});
			Var.SaveData();
		}
		EnableInteractivity();
	}

	/// <summary>
	/// Returns to Gameplay and stops the countdown tween, so CancelRevive is not triggered by the
	/// bar running out.
	/// </summary>
	public void DoRevive()
	{
		this.followPopup.alpha = 0f;
		this.followPopup.GetComponent<Image>().color = Color.white;
		The.gameLogic.gameState = GameState.Gameplay;
		MenuScreen.Close("RevivePopup", false, true);
		LeanTween.cancel(this.reviveID);
	}

	/// <summary>
	/// Also runs as the countdown's completion callback. After 0.5 s it re-runs GameOver with no
	/// delay; the scoreAdded guard keeps the score from being banked twice.
	/// </summary>
	public void CancelRevive()
	{
		MenuScreen.Close("RevivePopup", false, true);
		LeanTween.cancel(this.reviveID);
		LeanTween.delayedCall(0.5f, () =>
		{
			this.GameOver(The.gameLogic.gameOverType, 0f);
		});
	}

	public void ShowMediationSuite()
	{
		HeyzapAds.ShowMediationTestSuite();
	}

	/// <summary>
	/// The text size is 60 + (clamp(value, 1, 3) - 1) × 10, so value 2 gives 70 and value 5 gives
	/// 80. " xN" is added only above 1. Cancelling closePerfectID makes each new landing restart
	/// the 0.8 s hold before the 0.2 s fade-out. Plain landings show only after the tutorial.
	/// </summary>
	public void ShowFollowPopup(FollowMessage message, int value = 0)
	{
		string countSuffix = string.Empty;
		if (value > 1)
		{
			countSuffix = " x" + value;
		}
		int extraSize = (Mathf.Clamp(value, 1, 3) - 1) * 10;
		string sizeTag = "<size=" + (60 + extraSize) + ">";
		switch (message)
		{
			case FollowMessage.Landing:
				if (Var.tutorialCompleted)
				{
					this.perfectText.gameObject.SetActive(true);
					LeanTween.cancel(this.closePerfectID);
					LeanTween.value(base.gameObject, delegate (float val)
					{
						this.perfectText.GetComponent<CanvasGroup>().alpha = val;
					}, this.perfectText.GetComponent<CanvasGroup>().alpha, 1f, 0.3f).setEaseOutQuad();
					this.perfectText.text = sizeTag + "空中翻转" + countSuffix + "</size>";
					this.closePerfectID = LeanTween.delayedCall(0.8f, () =>
					{
						LeanTween.value(base.gameObject, delegate (float val)
						{
							this.perfectText.GetComponent<CanvasGroup>().alpha = val;
						}, this.perfectText.GetComponent<CanvasGroup>().alpha, 0f, 0.2f).setEaseInQuad();
					}).id;
				}
				return;

			case FollowMessage.LandingPerfect:
				{
					this.perfectText.gameObject.SetActive(true);
					LeanTween.cancel(this.closePerfectID);
					LeanTween.value(base.gameObject, delegate (float val)
					{
						this.perfectText.GetComponent<CanvasGroup>().alpha = val;
					}, this.perfectText.GetComponent<CanvasGroup>().alpha, 1f, 0.3f).setEaseOutQuad();
					this.perfectText.text = sizeTag + "超级空中\n翻转" + countSuffix + "</size>";
					this.closePerfectID = LeanTween.delayedCall(0.8f, () =>
					{
						LeanTween.value(base.gameObject, delegate (float val)
						{
							this.perfectText.GetComponent<CanvasGroup>().alpha = val;
						}, this.perfectText.GetComponent<CanvasGroup>().alpha, 0f, 0.2f).setEaseInQuad();
					}).id;
					return;
				}
			case FollowMessage.FlipCount:
				// Flip counts below 1 produce nothing.
				if (value < 1)
				{
					return;
				}
				this.CreateCoinAddEffect(value);
				return;
		}
	}

	/// <summary>
	/// The previous popup is told to disappear rather than destroyed here. The new one is cloned
	/// from the inactive template under the same parent, rounded (2.6 shows "+3"), and positioned
	/// through FixedUpdate and worldToCanvasRect before it is activated.
	/// </summary>
	public void CreateCoinAddEffect(double value)
	{
		if (this.currentCoinAddEffect)
		{
			this.currentCoinAddEffect.anim.SetTrigger("Disappear");
		}
		this.currentCoinAddEffect = Instantiate<CoinAddEffect>(coinAddEffect, coinAddEffect.transform.parent);
		currentCoinAddEffect.transform.localPosition = Vector3.zero;
		currentCoinAddEffect.transform.localRotation = Quaternion.identity;
		currentCoinAddEffect.text.text = "+" + System.Math.Round(value);
		currentCoinAddEffect.FixedUpdate();
		currentCoinAddEffect.worldToCanvasRect.Refresh();
		currentCoinAddEffect.gameObject.SetActive(true);
	}

	public void ShowPerfectLanding()
	{
		this.StartCoroutine(this.ScreenFlash());
	}

	/// <summary>
	/// time grows by twice the scaled delta per frame, so the flash lasts about 0.5 s. The curve
	/// value blends the overlay from black to white.
	/// </summary>
	private IEnumerator ScreenFlash()
	{
		float time = 0f;
		this.screenFlash.gameObject.SetActive(true);
		while (time < 1f)
		{
			time += Time.deltaTime * 2f;
			this.screenFlash.color = Color.Lerp(Color.black, Color.white, this.screenFlashCurve.Evaluate(time));
			yield return null;
		}
		this.screenFlash.gameObject.SetActive(false);
		yield break;
	}

	public void AddCoinsCheat()
	{
		// Adds 30 times the upgrade price at the highest of the four upgrade levels.
		Var.totalScore += Var.GetUpgradePrice(UnityEngine.Mathf.Max(new int[]
		{
			Var.earningLevel,
			Var.boostLevel,
			Var.speedLevel,
			Var.offlinePointLevel
		})) * 30.0;
		this.Refresh();
	}

	public void AddSecondCurrencyCheat()
	{
		Var.secondCurrency += 1000;
		this.Refresh();
	}

	/// <summary>
	/// Flashes the counter when the total has grown since the last call. It refreshes every
	/// UpgradeButton found in the scene. ShopMenu.hasNewShips is set when any unowned skin is
	/// affordable with gems, but it is never cleared here. The store mark shows once the timed-gem
	/// wait reaches freeGemsWaitTime.
	/// </summary>
	public void Refresh()
	{
		if (this.oldScore < Var.totalScore)
		{
			this.primaryCurrencyAnimator.SetTrigger("Flash");
		}
		RefreshCurrency();
		foreach (UpgradeButton upgradeButton in UnityEngine.Object.FindObjectsOfType<UpgradeButton>())
		{
			upgradeButton.Refresh();
		}
		this.oldScore = Var.totalScore;
		RefreshLevel();
		foreach (ShipSkin skin in The.gameLogic.shipSkins)
		{
			if (!Var.boughtShips.Contains(skin.name) && Var.secondCurrency >= skin.price)
			{
				ShopMenu.hasNewShips = true;
				break;
			}
		}
		mainScreen.shopExclamationMark.SetActive(ShopMenu.hasNewShips);
		mainScreen.storeExclamationMark.SetActive(storeMenu.TimedGemsWaitTimeHours() >= Var.freeGemsWaitTime);
	}

	public void RefreshCurrency()
	{
		// GameOver has already added the run score to totalScore, so during play and game over the
		// wallet shows the total without it. CoinFlyEffect then counts the rest in: a total of
		// 1000 with score 200 shows 800.
		if (The.gameLogic.gameState == GameState.GameOver || The.gameLogic.gameState == GameState.Gameplay)
		{
			this.primaryCurrencyText.text = Math.GetNumberWithSuffix(Var.totalScore - Var.score, 2, false, Var.suffixSize, false);
		}
		else
		{
			this.primaryCurrencyText.text = Math.GetNumberWithSuffix(Var.totalScore, 2, false, Var.suffixSize, false);
		}
		this.secondaryCurrencyText.text = Math.GetNumberWithSuffix(Var.secondCurrency, 2, false, Var.suffixSize, false);
	}

	public void RefreshLevel()
	{
		stageText.text = Var.startingLevel.ToString();
	}

	public void DebugSkipLevel()
	{
		Var.startingLevel++;
		this.ResetGame();
	}

	/// <summary>
	/// SpriteState is a struct, so it is copied, changed and assigned back to the button.
	/// </summary>
	public void SetSpriteState(Sprite pressedSprite, Button button)
	{
		SpriteState spriteState = button.spriteState;
		spriteState.pressedSprite = pressedSprite;
		button.spriteState = spriteState;
	}
	public void UnsinkablePopupButton()
	{
		MenuScreen.Open("PowerUpPopup");
		StartCoroutine(TempDisableInteractivity(0.25f));
	}
	public void CloseUnsinkablePopup()
	{
		MenuScreen.Close("PowerUpPopup", false, true);
	}

	public void OpenShopButton()
	{
		ClickFeedback();
		MenuScreen.Open(shopMenu);
		StartCoroutine(TempDisableInteractivity(0.25f));
	}

	public void OpenStoreButton()
	{
		ClickFeedback();
		MenuScreen.Open(storeMenu);
		StartCoroutine(TempDisableInteractivity(0.25f));
		mainScreen.storeExclamationMark.SetActive(false);
	}

	public void OpenMissionButton()
	{
		ClickFeedback();
		MenuScreen.Close(mainScreen, false, true);
		missionScreen.needsBack = true;
		MenuScreen.Open(missionScreen);
		StartCoroutine(TempDisableInteractivity(0.25f));
	}

	public void CloseMissionButton()
	{
		ClickFeedback();
		MenuScreen.Close(missionScreen, false, true);
		MenuScreen.Open(mainScreen);
		StartCoroutine(TempDisableInteractivity(0.25f));
	}
	public void CloseShopButton()
	{
		ClickFeedback();
		Refresh();
		MenuScreen.Open(mainScreen);
		EnableInteractivity();
	}

	public void OpenOptionsButton()
	{
		ClickFeedback();
		StartCoroutine(TempDisableInteractivity(0.25f));
		this.mainScreen.Close(true);
		optionsMenu.Open();
	}

	public void CloseOptionsButton()
	{
		ClickFeedback();
		optionsMenu.Close();
		this.mainScreen.Open();
	}

	public void LevelUpEffects()
	{
		Instantiate(levelUpEffect, levelUpEffect.transform.parent).gameObject.SetActive(true);
	}

	public void TogglePerfectCheat(bool newValue)
	{
		Cheats.alwaysPerfect = newValue;
	}

	public void ToggleGodmodeCheat(bool newValue)
	{
		Cheats.godmode = newValue;
	}

	public void ToggleAds(bool newValue)
	{
		Cheats.noAds = newValue;
	}

	/// <summary>
	/// An active blocker is what BackButton and StartGame check, and it also covers the screen.
	/// </summary>
	public void EnableInteractivity()
	{
		this.interactivityBlocker.SetActive(false);
	}

	public void DisableInteractivity()
	{
		this.interactivityBlocker.SetActive(true);
	}

	/// <summary>
	/// Uses real time, so it still ends when timeScale is 0. It re-enables unconditionally, so a
	/// DisableInteractivity made during the wait is undone when the wait ends.
	/// </summary>
	public IEnumerator TempDisableInteractivity(float waitTime = 0.25f)
	{
		DisableInteractivity();
		yield return new WaitForSecondsRealtime(waitTime);
		EnableInteractivity();
		yield break;
	}

	/// <summary>
	/// A click sound plus the lightest haptic impact.
	/// </summary>
	public void ClickFeedback()
	{
		Audio.PlayClip(The.sound.click, 1f);
		Vibration.Impact(0, false);
	}
}
