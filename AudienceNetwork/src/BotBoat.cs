/*
 * Computer boat target speed: baseSpeed × one random 0.9–1.1 factor from Awake × bossFactor if
 * isBoss × Pawn.speedMultiplier.
 */
using UnityEngine;

public class BotBoat : Pawn
{
	public bool isBoss;

	public float baseSpeed = 10f;

	public float bossFactor = 1.2f;

	private float variation;

	private void Awake()
	{
		this.variation = UnityEngine.Random.Range(0.9f, 1.1f);
	}

	protected override float TargetSpeed()
	{
		return this.baseSpeed * this.variation * (this.isBoss ? this.bossFactor : 1f) * Pawn.speedMultiplier;
	}
}
