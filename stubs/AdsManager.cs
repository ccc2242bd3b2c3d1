// Stand-in for the ad networks behind AdsManager (AdMob banners and native ads, Unity Ads, Heyzap, AppLovin): it shows nothing and records which ad is up.
public class AdsManager
{
	public static AdsManager Instance = new AdsManager();
	public bool bannerShown;
	public bool largeNativeShown;
	public int fullScreenAds;

	public void showBanner() { bannerShown = true; }
	public void hideBanner() { bannerShown = false; }

	public void showNativeAds(string size)
	{
		if (size == "large") largeNativeShown = true;
	}

	public void hideLargeNativeAd() { largeNativeShown = false; }
	public void showUnityHeyzapApplovin() { fullScreenAds++; }
	public void ShowAdmobHeyzap() { fullScreenAds++; }
}

namespace UnityEngine.Advertisements
{
}
