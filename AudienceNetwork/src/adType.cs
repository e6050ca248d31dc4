/// <summary>
/// Seven ad kinds numbered 0 to 6 in declaration order; revive is the default.
/// </summary>
public enum adType
{
	revive,
	doublePoints,
	luckyDouble,
	offlineDouble,
	freeUpgrade,
	tryBoat,
	gemsForAd
}
