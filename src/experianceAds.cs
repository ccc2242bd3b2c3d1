using UnityEngine;
using System.Collections;

/// <summary>
/// this script is here because when we start playing the game after some
/// amount of time we are invoking reward ad,
/// this is done so few metrics are tests with developers and also for similar behavior with video ads 
/// </summary>

public class experianceAds : MonoBehaviour 
{
	public CallAdManager myObj;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine("waitTime");
	}

	/// <summary>
	/// Waits two seconds of scaled game time after Start, then calls call_Vast3D on myObj.
	/// </summary>
	IEnumerator waitTime()
	{
		yield return new WaitForSeconds (2f);
		myObj.call_Vast3D ();
	}
}
