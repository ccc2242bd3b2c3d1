// Stand-in for the ImmersiveAds SDK: showAd shows nothing and records that the immersive ad was shown.
public class ImmersiveAds
{
	public static ImmersiveAds ImmersvAdsInstance = new ImmersiveAds();
	public int shown;

	public void showAd() { shown++; }
}
