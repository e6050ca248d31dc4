using UnityEngine;

/// <summary>
/// A boat: its shop data, the challenge that unlocks it, its powers and how it sits in UI previews.
/// </summary>
public class ShipSkin : MonoBehaviour
{
	public static float tutorialSlowdown = 0.75f;

	public string shipTitle;

	public int price;

	public bool buyForRealCurrency;

	public string androidPurchaseString;

	[Header("Unlock challenge")]
	public ChallengeType challengeType = ChallengeType.None;

	public double challengeTarget;

	[Header("Try")]
	public bool canTry;

	[HideInInspector]
	public bool tryShip;

	public BoatPower[] powers = new BoatPower[0];

	public AudioClip startBoostSound;

	[Header("UI preview")]
	public Vector3 uiOffset;

	public float uiScale = 1f;

	public Transform graphicsCenter;

	public bool HasPowers()
	{
		return powers.Length > 0;
	}

	public BoatPower GetSpecificPower(BoatPower.Type type)
	{
		foreach (BoatPower power in powers)
		{
			if (power.type == type)
			{
				return power;
			}
		}
		return null;
	}
}
