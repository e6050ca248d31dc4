/// <summary>
/// Debug-menu switches: noAds pays rewarded offers without an ad.
/// </summary>
public static class Cheats
{
	public static bool noAds;

	public static bool alwaysPerfect;

	public static bool godmode;
}
