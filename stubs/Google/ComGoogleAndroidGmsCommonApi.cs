// Stand-in for the Google Play services Java binding (Com.Google.Android.Gms.Common.Api), compile-only.
namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }

	public class PendingResult<R> { }

	public class GoogleApiClient { }
}
