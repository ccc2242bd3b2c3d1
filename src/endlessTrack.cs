/*
 * Runs a distance-based ride on the player. It shows the rounded z position, leapfrogs two track
 * pieces forward, and handles crashes, continues and the finish. Start places TimeFinishLine ahead
 * of the player by an amount chosen from the saved control mode and level, then finds the first
 * reset point. Passing the current reset point, or entering a trigger named Reset, moves one piece
 * forward by 125 or 165 units and makes the first child of the piece left in place the next reset
 * point. resetBool clears the locks a second later. Car hits pause or end play through SimpleGUI
 * static flags, and a reward flag saved in PlayerPrefs restarts the ride ten units ahead.
 */
using UnityEngine;
using UnityEngine.UI;

public class endlessTrack : MonoBehaviour
{

    public Transform firstTrack;
    public Transform secondTrack;

    public Transform player;

    public GameObject TimeFinishLine;
    bool isReset;
    bool canMoveTrack;

    AudioSource audio;
    public AudioClip collisionSound;

    bool trackBool;
    bool carBool;

    public static float triggerDistance;
    int levelNumbr;
    int modeNumber;
    public Text distance;
    public Text distance2;

    public GameObject glassEffect;
    public GameObject watchVideoPanel;

    bool doOnce, justOnce;
    public GameObject gameParentObj;
    Transform resetPoint;
    Transform resetTracks;

    // Use this for initialization
    void Start()
    {
        // crashCount counts car hits toward the continue limit in modes 2 and 3.
        crashCount = 0;
        audio = GetComponent<AudioSource>();
        canMoveTrack = true;
        trackBool = true;
        isReset = false;
        doOnce = justOnce = true;

        // Both keys read 0 when they were never saved. If control matches none of the branches
        // below, resetPoint stays unassigned.
        levelNumbr = PlayerPrefs.GetInt("EnvNumber");
        modeNumber = PlayerPrefs.GetInt("control");

        if (modeNumber == 1)
        {
            // In mode 1 the finish line sits 1000 units ahead of the player's z, whatever the
            // level.
            TimeFinishLine.transform.localPosition = new Vector3(6.21f, -8.78f, player.position.z + 1000);
            resetPoint = GameObject.Find("Reset").transform;
        }
        else if (modeNumber == 2 || modeNumber == 3)
        {
            // Levels 1 to 9 put the finish further ahead, from 1000 up to 5000 units. Other values
            // leave it where the scene placed it.
            if (levelNumbr == 1)
            {
                TimeFinishLine.transform.localPosition = new Vector3(3.46f, -8.342f, player.position.z + 1000f);
            }
            else if (levelNumbr == 2)
            {
                TimeFinishLine.transform.localPosition = new Vector3(3.46f, -8.342f, player.position.z + 1500f);
            }
            else if (levelNumbr == 3)
            {
                TimeFinishLine.transform.localPosition = new Vector3(3.46f, -8.342f, player.position.z + 2000f);
            }
            else if (levelNumbr == 4)
            {
                TimeFinishLine.transform.localPosition = new Vector3(-636.48f, -368.33f, player.position.z + 2500);
            }
            else if (levelNumbr == 5)
            {
                TimeFinishLine.transform.localPosition = new Vector3(-636.51f, -368.33f, player.position.z + 2750f);
            }
            else if (levelNumbr == 6)
            {
                TimeFinishLine.transform.localPosition = new Vector3(-636.51f, -368.33f, player.position.z + 3000f);
            }
            else if (levelNumbr == 7)
            {
                TimeFinishLine.transform.localPosition = new Vector3(-632.56f, -368.76f, player.position.z + 3500f);
            }
            else if (levelNumbr == 8)
            {
                TimeFinishLine.transform.localPosition = new Vector3(-632.56f, -368.76f, player.position.z + 4000f);
            }
            else if (levelNumbr == 9)
            {
                TimeFinishLine.transform.localPosition = new Vector3(-632.56f, -368.76f, player.position.z + 5000f);
            }
            resetPoint = GameObject.Find("Reset").transform;
        }



        // level_ID only picks the track step: 125 on GamePlay and snowLevel, and 165 for any other
        // value.
        if (Application.loadedLevelName.Equals("GamePlay"))
        {
            level_ID = 1;
        }

        else if (Application.loadedLevelName.Equals("snowLevel"))
        {
            level_ID = 2;
        }
        else if (Application.loadedLevelName.Equals("Forest"))
        {
            level_ID = 3;
        }
    }

    int level_ID;
    Vector3 current_Pos;
    int crashCount;
    // Update is called once per frame
    void Update()
    {
        // This is the rounded z of the player. It is shown on both labels and stored statically so
        // other scripts can read it.
        triggerDistance = player.position.z;
        triggerDistance = Mathf.Round(triggerDistance);

        distance.text = triggerDistance.ToString();
        distance2.text = triggerDistance.ToString();

        // Once the player is 0.2 past the current reset point, the piece behind is moved forward.
        // isReset skips this while the trigger path has just done the same move.
        if ((player.position.z - resetPoint.position.z) >= 0.2 && !isReset)
        {
            if (canMoveTrack)
            {
                if (trackBool)
                {
                    if (level_ID == 1 || level_ID == 2)
                    {
                        // Example: a piece at z 250 on GamePlay moves to z 375.
                        firstTrack.position = new Vector3(firstTrack.position.x, firstTrack.position.y, firstTrack.position.z + 125);
                    }
                    else
                    {
                        firstTrack.position = new Vector3(firstTrack.position.x, firstTrack.position.y, firstTrack.position.z + 165);
                    }

                    // The next reset point is the first child of the piece that did not move, so
                    // the next crossing moves that piece.
                    resetPoint = secondTrack.GetChild(0);

                }
                else
                {

                    if (level_ID == 1 || level_ID == 2)
                    {
                        secondTrack.position = new Vector3(secondTrack.position.x, secondTrack.position.y, secondTrack.position.z + 125);
                    }
                    else
                    {
                        secondTrack.position = new Vector3(secondTrack.position.x, secondTrack.position.y, secondTrack.position.z + 165);
                    }

                    resetPoint = firstTrack.GetChild(0);
                }

                trackBool = !trackBool;
                canMoveTrack = false;
            }
            // canMoveTrack stays false until resetBool runs 1 second later, so only one piece moves
            // per crossing.
            Invoke("resetBool", 1);
        }

        // The reward result arrives through PlayerPrefs, so it is checked every frame. The player
        // resumes 10 units past the saved crash position, and doOnce re-arms crash handling.
        if (PlayerPrefs.GetString("GiveReward") == "true")
        {
            SimpleGUI.isStop = false;
            SimpleGUI.playMusic = true;
            doOnce = true;
            player.position = current_Pos + new Vector3(0, 0, 10);
            PlayerPrefs.SetString("GiveReward", "false");
            PlayerPrefs.Save();
        }
    }

    void OnCollisionEnter(Collision other)
    {
        // doOnce lets only the first car contact count until a reward sets it again.
        if (other.gameObject.tag == "car" && doOnce)
        {
            if (modeNumber == 1)
            {
                // In mode 1 any car hit ends the level half a second later.
                transform.GetComponent<hoMove>().Stop();
                SimpleGUI.isStop = true;
                glassEffect.SetActive(true);


                if (PlayerPrefs.GetString("MusicOn") == "True")
                    audio.PlayOneShot(collisionSound);

                Invoke("failLevel", 0.5f);
            }
            else if (modeNumber == 2 || modeNumber == 3)
            {
                // Modes 2 and 3 allow continues. The first and second hits save the position and
                // offer the video panel, and the third hit fails the level.
                crashCount++;

                if (crashCount < 3)
                {
                    if (PlayerPrefs.GetString("MusicOn") == "True")
                        audio.PlayOneShot(collisionSound);
                    current_Pos = player.position;
                    SimpleGUI.isStop = true;
                    Invoke("callReward", 1);
                }
                else if (crashCount == 3)
                {
                    SimpleGUI.isStop = true;
                    glassEffect.SetActive(true);
                    if (PlayerPrefs.GetString("MusicOn") == "True")
                        audio.PlayOneShot(collisionSound);
                    Invoke("failLevel", 1);
                }
            }
            doOnce = false;
        }
    }

    /// <summary>
    /// This hides the game hierarchy and shows the video panel. Play resumes only when GiveReward
    /// is saved as true.
    /// </summary>
    void callReward()
    {
        gameParentObj.SetActive(false);
        watchVideoPanel.SetActive(true);
    }
    void failLevel()
    {
        SimpleGUI.isGameOver = true;
    }

    void OnTriggerEnter(Collider col)
    {

        // Same move as the distance check in Update. isReset stops Update repeating it before
        // resetBool runs.
        if (col.gameObject.name == "Reset")
        {

            isReset = true;

            if (canMoveTrack)
            {
                if (trackBool)
                {
                    if (level_ID == 1 || level_ID == 2)
                    {
                        firstTrack.position = new Vector3(firstTrack.position.x, firstTrack.position.y, firstTrack.position.z + 125);
                    }
                    else
                    {
                        firstTrack.position = new Vector3(firstTrack.position.x, firstTrack.position.y, firstTrack.position.z + 165);
                    }
                    resetPoint = secondTrack.GetChild(0);

                }
                else
                {
                    if (level_ID == 1 || level_ID == 2)
                    {
                        secondTrack.position = new Vector3(secondTrack.position.x, secondTrack.position.y, secondTrack.position.z + 125);
                    }
                    else
                    {
                        secondTrack.position = new Vector3(secondTrack.position.x, secondTrack.position.y, secondTrack.position.z + 165);
                    }
                    resetPoint = firstTrack.GetChild(0);
                }

                trackBool = !trackBool;
                canMoveTrack = false;
            }
            Invoke("resetBool", 1);
        }
    }

    void OnTriggerExit(Collider col)
    {
        // Leaving the finish trigger marks the level clear through the shared SimpleGUI flag.
        if (col.gameObject.name.Contains("TimeFinish"))
        {

            SimpleGUI.isLevelclear = true;

        }
    }

    /// <summary>
    /// Both move paths call this by name. It re-enables moving and the distance check.
    /// </summary>
    void resetBool()
    {
        canMoveTrack = true;
        isReset = false;
    }
}
