using System;
using UnityEngine;

/// <summary>
/// A boat's special power. Boost: value multiplies the boost (1.2 is +20%). HeadStart: value is the
/// forward speed the boat starts the race with. LuckyFind: the boat rolls its lucky finds at
/// Var.mysteryBoxPowerChance instead of Var.mysteryBoxChance.
/// </summary>
[Serializable]
public class BoatPower
{
	public enum Type
	{
		Boost,
		LuckyFind,
		HeadStart
	}

	public Type type;

	public float value = 1f;

	public float ModifyValue(float baseValue)
	{
		return baseValue * value;
	}

	public string GetDescription()
	{
		switch (type)
		{
			case Type.Boost:
				return "Boost +" + Mathf.RoundToInt((value - 1f) * 100f) + "%";
			case Type.LuckyFind:
				return "Lucky Find chance " + Var.mysteryBoxPowerChance + "%";
			default:
				return "Head start";
		}
	}
}
