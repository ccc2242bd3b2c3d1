/*
 * Button handlers that switch scenes by name. interstitialAD records GVR Ad Scene as the return
 * scene, then loads InterstitialScene. Five handlers all load RewardDemoScene. The back handlers
 * load Standard_sample, GVR Ad Scene or CubeDemoScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class clickManagr : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void interstitialAD()
	{
		// Set before LoadScene so the value is already in place when the interstitial scene
		// starts.
		InterstitialAdData.ReturnScene = "GVR Ad Scene";
		SceneManager.LoadScene("InterstitialScene");
		print("inside click");
	}

	public void rewardedVideoFtn()
	{
		print("inside click");
		SceneManager.LoadScene("RewardDemoScene");
	}

	public void menuFtn()
	{
		print("inside click");
		SceneManager.LoadScene("RewardDemoScene");
	}

	public void restartFtn()
	{
		print("inside click");
		SceneManager.LoadScene("RewardDemoScene");
	}

	public void nextFtn()
	{
		print("inside click");
		SceneManager.LoadScene("RewardDemoScene");
	}

	public void resumeFtn()
	{
		print("inside click");
		SceneManager.LoadScene("RewardDemoScene");
	}

	public void backToAdScene()
	{
		SceneManager.LoadScene("Standard_sample");
		print("inside click");
	}

	public void backToGVRScene()
	{
		SceneManager.LoadScene("GVR Ad Scene");
		print("inside click");
	}

	public void backToCubeDemo()
	{
		SceneManager.LoadScene("CubeDemoScene");
	}
}
