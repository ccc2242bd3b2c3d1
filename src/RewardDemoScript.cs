/*
 * Runs a rewarded ad by cloning a prefab and listening to the AdvrEventSystem under the clone.
 * showAd cancels the revive panel's pending timeout through its static instance and hides the
 * menu. The loaded event only sets a flag, so Update starts cube mode on a later frame. Finishing
 * restores the menu, game and VR setup and saves GiveReward. Failure or skip marks the game over
 * and loads AdScene.
 */
using UnityEngine;
using GoogleMobileAds.Common;
using GoogleMobileAds.Api;

public class RewardDemoScript : MonoBehaviour 
{
	public bool adStarted;
	public GameObject gameParent;
	bool adActive;
	public GameObject rewardAdPrefab;
	public GameObject menu;
	GameObject cloneAd;
	public GameObject rewardedAdObj;
	GameObject VRSetup;
	bool adLoaded;

	void Start ()
	{
		adStarted = false;
		adActive = false;
		Time.timeScale = 1;
		VRSetup = GameObject.Find ("VRSetup(Clone)");
		if (VRSetup != null) {
			VRSetup.SetActive (false);
		}
	}

	void OnAdFinished()
	{
		// Cleared so the next crash's revive panel times out again if no ad is started.
		adStarted = false;
		adActive = false;
		rewardedAdObj.SetActive (false);
		menu.SetActive (true);
		gameParent.SetActive (true);
		if (VRSetup != null) {
			VRSetup.SetActive (true);
		}
		PlayerPrefs.SetString ("GiveReward","true");
		PlayerPrefs.Save ();
	}

	void OnAdFailedToLoad()
	{
		adStarted = false;
		SimpleGUI.isGameOver = true;
		Debug.Log ("gvr ad failed to load : " + SimpleGUI.isGameOver);
		Application.LoadLevel ("AdScene");
	}
		
	void OnSkip(long skipTime)
	{
		SimpleGUI.isGameOver = true;
		Application.LoadLevel ("AdScene");
	}

	public void backBtn()
	{
		SimpleGUI.isGameOver = true;
		Application.LoadLevel ("AdScene");
	}

	void Update () 
	{
		if (adLoaded) 
		{
			cloneAd.GetComponentInChildren<CubeManager> ().StartCubeMode ();
			adLoaded = false;
		}
	}

	public void showAd()
	{
		// adActive blocks a second clone on repeated presses; only OnAdFinished clears it.
		if (!adActive) 
		{
			adStarted = true;
			revivePanelScript.revivePanelInstance.canclInvokeFtn ();
			adActive = true;
			// Set on the prefab before cloning, so the new clone carries isReward true.
			rewardAdPrefab.GetComponent<CubeSettings> ().isReward = true;
			cloneAd = Instantiate (rewardAdPrefab, new Vector3 (0f, 0.6f, 1.627f), Quaternion.identity);
			menu.SetActive (false);
			cloneAd.GetComponentInChildren<AdvrEventSystem> ().OnAdFailed += OnAdFailedToLoad;
			cloneAd.GetComponentInChildren<AdvrEventSystem> ().OnRewardFinished += OnAdFinished;
			cloneAd.GetComponentInChildren<AdvrEventSystem> ().OnSkipClicked += OnSkip;
			cloneAd.GetComponentInChildren<AdvrEventSystem> ().OnAdLoaded += onAdLoaded;

		}
	}

	void onAdLoaded()
	{
		adLoaded = true;
	}
}
