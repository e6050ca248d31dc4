/*
 * Drives the player's boat on top of Pawn's speed easing. Each Update takes over a revive, folds
 * any body velocity into speed, moves, runs the jump while in the air, recomputes race position
 * and ends the race at the finish distance. Ramps launch a jump; holding the mouse spins the boat
 * and each full turn is a flip; Land grades the landing angle and pays the flips or crashes. Crash
 * offers one revive or ends the game, and the counters go to Var for challenges.
 */
using UnityEngine;

public class PlayerControl : Pawn
{
	public static float playerStartingSpeed = 20f;

	public static float boostMultiplier = 1.5f;

	public Transform skinHolder;

	public GameObject crown;

	public GameObject boostParticles;

	public AudioSource engineGameSound;

	public float gravity = 25f;

	public float spinSpeed = 540f;

	public float perfectAngle = 20f;

	public float landingAngle = 60f;

	[HideInInspector]
	public ShipSkin currentSkin;

	[HideInInspector]
	public int racePosition;

	[HideInInspector]
	public bool inAir;

	[HideInInspector]
	public Rigidbody rb;

	[HideInInspector]
	public float normalSpeed;

	[HideInInspector]
	public int totalFlipCount;

	[HideInInspector]
	public double distance;

	private GameObject skinObject;

	private float verticalSpeed;

	private float spinAngle;

	private int jumpFlips;

	private bool crashed;

	private bool reviveOffered;

	private void Awake()
	{
		The.player = this;
		this.rb = this.GetComponent<Rigidbody>();
		this.normalSpeed = PlayerControl.playerStartingSpeed;
		// A non-empty tempSelectedShip overrides the saved selection.
		this.SetSkin(string.IsNullOrEmpty(Var.tempSelectedShip) ? Var.selectedShipName : Var.tempSelectedShip);
	}

	public void SetSkin(string skinName)
	{
		ShipSkin skin = The.gameLogic.GetSkinByName(skinName);
		// An unknown name leaves the current skin in place.
		if (skin != null)
		{
			this.SetSkin(skin);
		}
	}

	public void SetSkin(ShipSkin skin)
	{
		if (this.skinObject)
		{
			Destroy(this.skinObject);
		}
		this.skinObject = (GameObject)Instantiate(skin.gameObject, this.skinHolder);
		this.skinObject.transform.localPosition = Vector3.zero;
		this.skinObject.transform.localRotation = Quaternion.identity;
		this.currentSkin = skin;
	}

	public void SetPosition(int position)
	{
		this.racePosition = position;
	}

	public void PlayBoostParticles(bool play)
	{
		this.boostParticles.SetActive(play);
	}

	public void DisableCrown()
	{
		this.crown.SetActive(false);
	}

	public void GameOver()
	{
		this.Stop();
	}

	protected override float TargetSpeed()
	{
		float tutorial = Var.tutorialCompleted ? 1f : ShipSkin.tutorialSlowdown;
		// Example: normalSpeed 20, GetSpeedMultiplier giving 1.5, global multiplier 1, tutorial
		// done: target 30.
		return this.normalSpeed * Var.GetSpeedMultiplier(Var.speedLevel) * Pawn.speedMultiplier * tutorial;
	}

	protected override void Update()
	{
		// GuiControl.DoRevive puts the game back into Gameplay after a crash: the boat runs on.
		if (this.crashed && The.gameLogic.gameState == GameState.Gameplay)
		{
			this.crashed = false;
			this.moving = true;
		}
		// The head-start power sets the body's velocity; it becomes the boat's speed and wears off at drag.
		if (this.rb.velocity.z > this.speed)
		{
			this.speed = this.rb.velocity.z;
		}
		// Zeroed each frame so the body never moves by physics and the same velocity is not
		// absorbed twice.
		this.rb.velocity = Vector3.zero;
		base.Update();
		bool racing = this.moving && The.gameLogic.gameState == GameState.Gameplay;
		if (racing)
		{
			if (this.boostParticles.activeSelf && this.speed <= this.TargetSpeed())
			{
				this.PlayBoostParticles(false);
			}
			if (this.inAir)
			{
				this.UpdateAir();
			}
		}
		this.distance = this.transform.position.z - Var.levelDistanceStart;
		this.UpdateRacePosition();
		// Stop clears moving, so the finish triggers GameOver once; the positive-distance check
		// keeps a zero finish distance from ending the race at once.
		if (this.moving && Var.levelCompleteDistance > 0f && this.distance >= Var.levelCompleteDistance)
		{
			this.Stop();
			Var.sinkInARow = 0;
			The.guiControl.GameOver(this.racePosition == 1 ? GameOverType.WinRace : GameOverType.LoseRace);
		}
	}

	private void UpdateAir()
	{
		this.verticalSpeed -= this.gravity * Time.deltaTime;
		Vector3 position = this.transform.position;
		position.y += this.verticalSpeed * Time.deltaTime;
		if (Input.GetMouseButton(0))
		{
			this.spinAngle += this.spinSpeed * Time.deltaTime;
			// A loop, not an if, so a long frame that crosses several 360s counts each: spinAngle
			// 730 gives 2 flips.
			while (this.spinAngle >= (this.jumpFlips + 1) * 360f)
			{
				this.jumpFlips++;
				this.totalFlipCount++;
			}
			this.transform.rotation = Quaternion.Euler(-this.spinAngle, 0f, 0f);
		}
		if (position.y <= 0f)
		{
			position.y = 0f;
			this.transform.position = position;
			this.Land();
		}
		else
		{
			this.transform.position = position;
		}
	}

	private void Land()
	{
		this.inAir = false;
		this.transform.rotation = Quaternion.identity;
		float angle = this.spinAngle % 360f;
		// fromLevel is the angle to upright: spinAngle 750 leaves 30, which with perfectAngle 20
		// and landingAngle 60 is a plain landing; 700 leaves 340, so 20, which is perfect; 90
		// crashes.
		float fromLevel = Mathf.Min(angle, 360f - angle);
		bool perfect = fromLevel <= this.perfectAngle || Cheats.alwaysPerfect;
		if (!perfect && fromLevel > this.landingAngle)
		{
			this.Crash(Pawn.SpecificCrashType.SolidCrash);
			return;
		}
		int flips = this.jumpFlips;
		// A jump with no full turn pays nothing and leaves the perfect streak as it is.
		if (flips < 1)
		{
			return;
		}
		Var.flipCount += flips;
		Var.totalFlips += flips;
		// A single flip counts only in the flip totals; 3 or more counts as a triple.
		if (flips == 2)
		{
			Var.doubleFlips++;
			Var.doubleFlipsTotal++;
		}
		else if (flips >= 3)
		{
			Var.tripleFlips++;
			Var.tripleFlipsTotal++;
		}
		// Truncated to int: 3 flips at 10 coins with a 1.5 multiplier give 45; 1 flip at 5 with
		// 1.5 gives 7.
		int coins = (int)(flips * Var.coinsPerFlip * Var.GetEarningsMultiplier(Var.earningLevel));
		Var.score += coins;
		Var.coinsFromFlips += coins;
		Var.coinsFromFlipsTotal += coins;
		The.guiControl.ShowFollowPopup(GuiControl.FollowMessage.FlipCount, coins);
		if (perfect)
		{
			Var.perfectLandingStreak++;
			The.guiControl.ShowFollowPopup(GuiControl.FollowMessage.LandingPerfect, flips);
			The.guiControl.ShowPerfectLanding();
		}
		else
		{
			Var.perfectLandingStreak = 0;
			The.guiControl.ShowFollowPopup(GuiControl.FollowMessage.Landing, flips);
		}
	}

	private void UpdateRacePosition()
	{
		// Position is 1 plus the pawns strictly ahead in z; a tie does not push the player back.
		int position = 1;
		foreach (Pawn pawn in The.gameLogic.pawns)
		{
			if (pawn != this && pawn.transform.position.z > this.transform.position.z)
			{
				position++;
			}
		}
		if (position == this.racePosition)
		{
			return;
		}
		if (this.moving)
		{
			if (position < this.racePosition)
			{
				// Moving from 4th to 2nd adds 2 overtakes.
				Var.overtakes += this.racePosition - position;
				Var.overtakesTotal += this.racePosition - position;
			}
			if (position == 1)
			{
				Var.crownRecievedTimes++;
				Var.crownRecievedTotal++;
				this.crown.SetActive(true);
				Audio.PlayClip(The.sound.getCrown, 1f);
			}
			else if (this.racePosition == 1)
			{
				this.DisableCrown();
			}
		}
		this.SetPosition(position);
	}

	private void OnTriggerEnter(Collider other)
	{
		if (!this.moving || The.gameLogic.gameState != GameState.Gameplay)
		{
			return;
		}
		JumpRamp ramp = other.GetComponentInParent<JumpRamp>();
		Obstacle obstacle = other.GetComponentInParent<Obstacle>();
		Item item = other.GetComponentInParent<Item>();
		// Ramp first, then obstacle, then item; touching a ramp while in the air falls through to
		// the obstacle check.
		if (ramp != null && !this.inAir)
		{
			this.inAir = true;
			this.verticalSpeed = ramp.pushMultiplier * JumpRamp.jumpBoostMultiplier;
			this.spinAngle = 0f;
			this.jumpFlips = 0;
			Var.jumps++;
			Var.jumpsTotal++;
			Var.rampJumps++;
			Var.rampJumpsTotal++;
		}
		else if (obstacle != null && !Cheats.godmode)
		{
			this.Crash(Pawn.SpecificCrashType.ObstacleCrash);
		}
		else if (item != null)
		{
			item.Collect();
		}
	}

	private void Crash(Pawn.SpecificCrashType type)
	{
		this.Stop();
		// crashed lets Update notice when a revive puts the game back into Gameplay.
		this.crashed = true;
		The.gameLogic.initialCrashType = type;
		The.gameLogic.gameOverType = GameOverType.Crash;
		The.gameLogic.gameState = GameState.GameOver;
		Var.timesCrashed++;
		Var.timesCrashedTotal++;
		Var.sinkInARow++;
		// reviveOffered is private and only ever set, so each player boat offers at most one
		// revive; it also needs an available rewarded ad and a finished tutorial.
		if (!this.reviveOffered && Heyzap.HZIncentivizedAd.IsAvailable() && Var.tutorialCompleted)
		{
			this.reviveOffered = true;
			The.guiControl.ShowRevive();
		}
		else
		{
			The.guiControl.GameOver(GameOverType.Crash);
		}
	}

	private void Stop()
	{
		this.moving = false;
		this.speed = 0f;
		this.inAir = false;
		this.verticalSpeed = 0f;
		Vector3 position = this.transform.position;
		position.y = 0f;
		this.transform.position = position;
		this.transform.rotation = Quaternion.identity;
	}
}
