// Stand-in for the VR ad SDK (cube ads, VAST 3D ads, interstitial data): an ad loads at once, plays for adLength seconds and shows nothing.
using System;
using UnityEngine;

public class CubeSettings : MonoBehaviour
{
	public bool isReward;
}

// Reports the ad loaded when it starts, or failed where there is no internet.
public class AdvrEventSystem : MonoBehaviour
{
	public event Action OnAdLoaded, OnAdFailed, OnRewardFinished;
	public event Action<long> OnSkipClicked;
	float startTime;

	void Start()
	{
		startTime = Time.time;
		if (Application.internetReachability == NetworkReachability.NotReachable)
			OnAdFailed?.Invoke();
		else
			OnAdLoaded?.Invoke();
	}

	// The ad's own skip button; reports how many seconds the ad ran.
	public void Skip()
	{
		OnSkipClicked?.Invoke((long)(Time.time - startTime));
	}

	internal void RewardFinished()
	{
		OnRewardFinished?.Invoke();
	}
}

// Plays the ad of its parent's CubeSettings; a rewarded one reports its reward finished at the end.
public class CubeManager : MonoBehaviour
{
	public float adLength = 5;

	public void StartCubeMode()
	{
		Invoke("EndAd", adLength);
	}

	void EndAd()
	{
		if (transform.parent.GetComponent<CubeSettings>().isReward)
			GetComponent<AdvrEventSystem>().RewardFinished();
	}
}

public class CallAdManager : MonoBehaviour
{
	public int vast3DCalls;

	public void call_Vast3D() { vast3DCalls++; }
}

public static class InterstitialAdData
{
	public static string ReturnScene;
}
