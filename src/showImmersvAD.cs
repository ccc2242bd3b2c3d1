using UnityEngine;

public class showImmersvAD : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Restores normal time, then shows the ad as soon as the scene starts.
		Time.timeScale = 1;
		ImmersiveAds.ImmersvAdsInstance.showAd();
	}
	

}
