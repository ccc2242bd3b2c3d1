/*
 * Places the finish line ahead of the player and shows the player's rounded z in two text fields.
 * It keeps the road going by leapfrogging two track pieces. When the player passes resetPoint, or
 * touches the ResetTrack trigger, the piece behind jumps forward, and the other piece's first
 * child becomes the next resetPoint. canMoveTrack and isReset gate these moves until resetBool
 * runs one second later. Leaving a TimeFinish object sets the level-clear flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class resetCars : MonoBehaviour {

	public GameObject TimeFinishLine;
	public Transform player;
	/// <summary>
	/// Public static, so it is readable without an instance; holds the player's z, rounded, each
	/// frame.
	/// </summary>
	public static float triggerDistance;
	public Text distance;
	public Text distance2;
	bool doOnce, justOnce;
	int levelNumbr, modeNumber;
	Transform resetPoint, resetTracks;
	bool trackBool, carBool;
	public Transform firstTrack;
	public Transform secondTrack;
	bool isReset;
	bool canMoveTrack;
	AudioSource audio;
	public AudioClip collisionSound;
	public GameObject glassEffect;

	int level_ID;

	// Use this for initialization
	void Start () {
		
		audio = GetComponent<AudioSource>();
		canMoveTrack = true;
		trackBool = true;
		isReset = false;
		doOnce = justOnce = true;
		levelNumbr = PlayerPrefs.GetInt ("EnvNumber");
		modeNumber = PlayerPrefs.GetInt ("control");

		// Mode 1 always puts the finish 1000 units ahead. Other modes pick the distance by level,
		// so level 5 gives player z + 2750. A level outside 1 to 9 leaves the finish line where
		// the scene placed it.
		if (modeNumber == 1) 
		{
			TimeFinishLine.transform.position = new Vector3 (6.21f, -8.78f, player.position.z + 1000);
			// GameObject.Find returns null when nothing is named ResetTrack, so .transform would
			// then throw.
			resetPoint = GameObject.Find ("ResetTrack").transform;
			
		} 
		else 
		{
			if (levelNumbr == 1)
				TimeFinishLine.transform.position = new Vector3 (6.21f, -8.78f, player.position.z + 1000);
			else  if (levelNumbr == 2)
				TimeFinishLine.transform.position = new Vector3 (6.21f, -8.78f, player.position.z + 1500);
			else  if (levelNumbr == 3)
				TimeFinishLine.transform.position = new Vector3 (6.21f, -8.78f, player.position.z + 2000);
			else  if (levelNumbr == 4)
				TimeFinishLine.transform.position = new Vector3 (6.21f, -8.78f, player.position.z + 2500);
			else  if (levelNumbr == 5)
				TimeFinishLine.transform.position = new Vector3 (6.21f, -8.78f, player.position.z + 2750);
			else  if (levelNumbr == 6)
				TimeFinishLine.transform.position = new Vector3 (6.21f, -8.78f, player.position.z + 3000);	
			else  if (levelNumbr == 7)
				TimeFinishLine.transform.position = new Vector3 (6.21f, -8.78f, player.position.z + 2000);	
			else  if (levelNumbr == 8)
				TimeFinishLine.transform.position = new Vector3 (6.21f, -8.78f, player.position.z + 3000);
			else  if (levelNumbr == 9)
				TimeFinishLine.transform.position = new Vector3 (6.21f, -8.78f, player.position.z + 5000);
			resetPoint = GameObject.Find ("ResetTrack").transform;
		}

		// level_ID selects the jump length for track pieces. Any other scene leaves it 0, which
		// falls into the 165 branch.
		if (Application.loadedLevelName.Equals ("GamePlay"))
		{
			level_ID = 1;
		} 
		else if (Application.loadedLevelName.Equals ("snowLevel"))
		{
			level_ID = 2;
		} 
		else if (Application.loadedLevelName.Equals ("Forest"))
		{
			level_ID = 3;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		triggerDistance = player.position.z;
		// Mathf.Round sends halves to the even integer: 12.5 shows as 12, while 13.5 shows as 14.
		triggerDistance = Mathf.Round (triggerDistance);
		distance.text = triggerDistance.ToString ();
		distance2.text = triggerDistance.ToString ();

		// Fires once the player is at least 0.2 units past resetPoint. isReset suppresses it while
		// a trigger-started move is pending.
		if (player.position.z - resetPoint.position.z >= 0.2 && !isReset)
		{
			if (canMoveTrack) 
			{
				// trackBool alternates which piece moves. In GamePlay or snowLevel a piece at z 0
				// goes to 125; in Forest it goes to 165.
				if (trackBool) 
				{
					if (level_ID == 1 || level_ID == 2)
						firstTrack.position = new Vector3 (firstTrack.position.x, firstTrack.position.y, firstTrack.position.z + 125);
					else
						firstTrack.position = new Vector3 (firstTrack.position.x, firstTrack.position.y, firstTrack.position.z + 165);
					resetPoint = secondTrack.GetChild (0);
				} 
				else 
				{
					if (level_ID == 1 || level_ID == 2)
						secondTrack.position = new Vector3 (secondTrack.position.x, secondTrack.position.y, secondTrack.position.z + 125);
					else
						secondTrack.position = new Vector3 (secondTrack.position.x, secondTrack.position.y, secondTrack.position.z + 165);
					resetPoint = firstTrack.GetChild (0);
				}
				trackBool = !trackBool;
				// canMoveTrack stays false until resetBool runs a second later, so at most one
				// piece moves per second even though this block runs every frame.
				canMoveTrack = false;
			}
			// Runs on every frame the condition holds, and each run queues another resetBool one
			// second out.
			Invoke ("resetBool", 1);
		}
		
	}

	void failLevel () 
	{
		SimpleGUI.isGameOver = true;
	}

	/// <summary>
	/// The same track move, started by the ResetTrack trigger. isReset holds off the distance check
	/// in Update until resetBool clears it.
	/// </summary>
	void OnTriggerEnter (Collider col) {
		// Sets isReset even when canMoveTrack is false, so Update's distance check stays off until
		// resetBool runs.
		if (col.gameObject.name == "ResetTrack") {
			isReset = true;
			if (canMoveTrack) {
				if (trackBool) {
					if (level_ID == 1 || level_ID == 2)
						firstTrack.position = new Vector3 (firstTrack.position.x, firstTrack.position.y, firstTrack.position.z + 125);
					else
						firstTrack.position = new Vector3 (firstTrack.position.x, firstTrack.position.y, firstTrack.position.z + 165);
					resetPoint = secondTrack.GetChild (0);
				} else {
					if (level_ID == 1 || level_ID == 2)
						secondTrack.position = new Vector3 (secondTrack.position.x, secondTrack.position.y, secondTrack.position.z + 125);
					else
						secondTrack.position = new Vector3 (secondTrack.position.x, secondTrack.position.y, secondTrack.position.z + 165);
					resetPoint = firstTrack.GetChild (0);
				}
				trackBool = !trackBool;
				canMoveTrack = false;
			}
			Invoke ("resetBool", 1);
		} 
	}
	void OnTriggerExit(Collider col)
	{
		// Contains, not Equals, so leaving any object whose name includes TimeFinish clears the
		// level.
		if (col.gameObject.name.Contains ("TimeFinish")) 
		{
			SimpleGUI.isLevelclear = true;
		}
	}

	/// <summary>
	/// Reopens both gates; extra queued calls just set the same values again.
	/// </summary>
	void resetBool()
	{
		canMoveTrack = true;
		isReset = false;
	}
}
