/*
 * Each enable schedules gameOver 22 seconds out, which calls backBtn unless an ad started;
 * canclInvokeFtn cancels it.
 */
using UnityEngine;

public class revivePanelScript : MonoBehaviour {

	public RewardDemoScript rewardedScript;
	public static revivePanelScript revivePanelInstance;
	// Use this for initialization
	void Start () 
	{
		revivePanelInstance = this;
	}

	void OnEnable()
	{
		Invoke ("gameOver", 22f);
	}
	
	void gameOver()
	{
		if (!rewardedScript.adStarted)
		{
			rewardedScript.backBtn ();
		}
	}

	public void canclInvokeFtn()
	{
		CancelInvoke ("gameOver");
	}	
}
