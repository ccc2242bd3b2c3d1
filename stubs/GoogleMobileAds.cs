// Stand-in for the Google Mobile Ads SDK types that src/GoogleMobileAds names and does not hold; nothing calls their members.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}

	public class AdSize
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}
}
