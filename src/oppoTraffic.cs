/*
 * Moves this object toward negative z while no game-over, level-clear, pause or stop flag is set.
 * The rate, in units per second, depends on the control mode saved in preferences and on
 * turn.speed. Modes other than 2 and 3 leave it still.
 */
using UnityEngine;

public class oppoTraffic : MonoBehaviour {

	public Transform itself;
	int modeNumbr;
	// Use this for initialization
	void Start () {
		
		itself = transform; 
		modeNumbr = PlayerPrefs.GetInt ("control");
	}
	
	// Update is called once per frame
	void Update () {
		
		if (!SimpleGUI.isGameOver && !SimpleGUI.isLevelclear && !SimpleGUI.IsPause && !SimpleGUI.isStop)
		{
			if(modeNumbr == 2)
			{
				if(turn.speed > 0)
					itself.position += new Vector3(0,0,-8) * Time.deltaTime;
				else
					itself.position += new Vector3(0,0,-0.5f) * Time.deltaTime;
			}
			else if(modeNumbr == 3)
			{
				// Speed bands choose the rate: speed 12 gives -7, speed 18 gives -10, and zero or
				// below gives -0.5.
				if(turn.speed > 0 && turn.speed <= 10)
					itself.position += new Vector3(0,0,-10) * Time.deltaTime;
				else if(turn.speed > 10 && turn.speed <= 15)
					itself.position += new Vector3(0,0,-7) * Time.deltaTime;
				else if(turn.speed > 15 && turn.speed <= 20)
					itself.position += new Vector3(0,0,-10) * Time.deltaTime;
				else if(turn.speed > 20 && turn.speed <= 25)
					itself.position += new Vector3(0,0,-15) * Time.deltaTime;
				else if(turn.speed > 25)
					itself.position += new Vector3(0,0,-20) * Time.deltaTime;
				else
					itself.position += new Vector3(0,0,-0.5f) * Time.deltaTime;
			}
		}
	}
}
