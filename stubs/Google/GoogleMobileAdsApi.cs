// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), compile-only.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class CustomNativeEventArgs : EventArgs { }

	public class AdFailedToLoadEventArgs : EventArgs { }
}
