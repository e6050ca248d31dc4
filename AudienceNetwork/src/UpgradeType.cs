/// <summary>
/// Four upgrade kinds numbered 0 to 3; FlipBoost is the default.
/// </summary>
public enum UpgradeType
{
	FlipBoost,
	FuelCapacity,
	Earnings,
	OfflineEarnings
}
