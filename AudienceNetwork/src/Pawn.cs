/*
 * Base for every racing boat. While enabled it is listed in gameLogic.pawns, which race positions
 * count. Each frame during Gameplay, once StartMoving has run, speed moves toward TargetSpeed at
 * acceleration per second going up and drag going down, never past it, and the boat advances along
 * z. Example: speed 0, target 10, a 0.1 s frame: speed 2.
 */
using UnityEngine;

public class Pawn : MonoBehaviour
{
	public enum SpecificCrashType
	{
		SolidCrash,
		ObstacleCrash,
		Sinking
	}

	public static float speedMultiplier = 1f;

	public static float drag = 10f;

	public static float acceleration = 20f;

	public static int maxAngle = 45;

	[HideInInspector]
	public float speed;

	protected bool moving;

	protected virtual void OnEnable()
	{
		The.gameLogic.pawns.Add(this);
	}

	protected virtual void OnDisable()
	{
		// Skips removal when GameLogic is already destroyed, as on scene unload.
		if (The.gameLogic)
		{
			The.gameLogic.pawns.Remove(this);
		}
	}

	public void StartMoving()
	{
		this.moving = true;
	}

	protected virtual float TargetSpeed()
	{
		return 0f;
	}

	protected virtual void Update()
	{
		if (!this.moving || The.gameLogic.gameState != GameState.Gameplay)
		{
			return;
		}
		float target = this.TargetSpeed();
		if (this.speed < target)
		{
			this.speed = Mathf.Min(target, this.speed + Pawn.acceleration * Time.deltaTime);
		}
		else
		{
			this.speed = Mathf.Max(target, this.speed - Pawn.drag * Time.deltaTime);
		}
		this.transform.position += new Vector3(0f, 0f, this.speed * Time.deltaTime);
	}
}
