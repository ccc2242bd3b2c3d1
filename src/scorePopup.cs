/*
 * Awards 50 points, spawns a +50 popup 10 units ahead of the player and plays a sound when this
 * object's z is within 0.25 of the player's. A 3-second Invoke re-arms it.
 */
using UnityEngine;
using UnityEngine.UI;

public class scorePopup : MonoBehaviour {

	public Transform player_1;
	public Transform player_2;
	Transform player;
	public TextMesh scorePop;
	bool scoreOnce;
	int score;
	AudioSource audioCar;
	public AudioClip passBySound;
	int modeNumbr;
	// Use this for initialization

	void Awake()
	{
		modeNumbr = PlayerPrefs.GetInt ("control");
	}

	void Start () {
		audioCar = GetComponent<AudioSource> ();
		score = 0;
		// Mode 1 follows player_1, and modes 2 and 3 follow player_2. Any other mode leaves player
		// unset.
		if (modeNumbr == 1)
			player = player_1;
		else if (modeNumbr == 2 || modeNumbr == 3)
			player = player_2;
		scoreOnce = true;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (transform.position.z - player.position.z >= - 0.25f)
		{
			if (transform.position.z - player.position.z <= 0.25f && scoreOnce)
			{
				score += 50;

				// Text is set on the template before Instantiate, so the clone carries +50.
				scorePop.text = "+50";
				Instantiate (scorePop, player.position + new Vector3(0,0,10), Quaternion.identity);
				audioCar.PlayOneShot (passBySound);
				Invoke ("reset", 3f);
				scoreOnce = false;
			}
		}
	}

	void reset()
	{
		scoreOnce = true;
	}
}
