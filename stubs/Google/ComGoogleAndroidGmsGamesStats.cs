// Stand-in for the Google Play services Java binding (Com.Google.Android.Gms.Games.Stats), compile-only.
namespace Com.Google.Android.Gms.Games.Stats
{
	public class PlayerStats { }

	public class Stats_LoadPlayerStatsResultObject { }
}
