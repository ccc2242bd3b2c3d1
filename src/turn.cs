/*
 * Drives the player forward along z and steers this object sideways, using input that depends on
 * the saved control mode. Awake reads the level and mode from PlayerPrefs, and Start resets the
 * static speed and picks a top speed for the level. Update moves the player by speed each frame.
 * Mode 2 accelerates on its own, mode 3 accelerates only while the up arrow (in the editor) or a
 * joystick button is held and slows otherwise, and mode 1 only starts the audio. FixedUpdate reads
 * a horizontal axis, tilt or a joystick axis and translates the object within x bands that differ
 * for levels up to 6 and above 6.
 */
using UnityEngine;

public class turn : MonoBehaviour
{
    Vector3 dir;
    public Transform player;
    int levelNumbr;
    int modeNumbr;
    float targetSpeed;
    public static float speed;
    public Transform frontPoint;
    RaycastHit hit;
    /// <summary>
    /// This is static so other scripts can read whether acceleration is held. Mode 2 always reports
    /// true.
    /// </summary>
    public static bool isKeyPress;
    public GameObject game_audio;
    AudioSource audio;
    public AudioClip passBySound;
    bool playOnce;
    bool playCarSound;
    AudioSource audioCar;


    float steer;

    Vector3 temp;

    void Awake()
    {
        audio = game_audio.GetComponent<AudioSource>();
        levelNumbr = PlayerPrefs.GetInt("EnvNumber");
        modeNumbr = PlayerPrefs.GetInt("control");
    }
    // Use this for initialization
    void Start()
    {
        audioCar = GetComponent<AudioSource>();
        isKeyPress = true;
        playCarSound = playOnce = true;
        speed = 0;

        // Levels outside 1 to 9 leave targetSpeed at 0, so Manage_Speed can raise speed only to
        // 0.05.
        if (levelNumbr == 1)
        {
            targetSpeed = 20;
        }
        else if (levelNumbr == 2)
        {
            targetSpeed = 25;
        }
        else if (levelNumbr == 3)
        {
            targetSpeed = 25;
        }
        else if (levelNumbr == 4)
        {
            targetSpeed = 20;
        }
        else if (levelNumbr == 5)
        {
            targetSpeed = 25;
        }
        else if (levelNumbr == 6)
        {
            targetSpeed = 25;
        }
        else if (levelNumbr == 7)
        {
            targetSpeed = 25;
        }
        else if (levelNumbr == 8)
        {
            targetSpeed = 30;
        }
        else if (levelNumbr == 9)
        {
            targetSpeed = 35;
        }
    }

    // Update is called once per frame
    void Update()
    {

        // SimpleGUI owns these static flags, and endlessTrack also sets them on crashes and at the
        // finish. While any of them is set, nothing here moves.
        if (!SimpleGUI.isGameOver && !SimpleGUI.isLevelclear && !SimpleGUI.IsPause && !SimpleGUI.isStop)
        {
            if (modeNumbr == 1)
            {

                if (playOnce)
                {
                    audio.Play();
                    playOnce = false;
                }
            }
            else if (modeNumbr == 2)
            {
                Manage_Speed();
                // Speed rises by a fixed amount on each call, and this path makes one call per
                // frame, while the position step is scaled by deltaTime.
                player.position = player.position + new Vector3(0, 0, speed * Time.deltaTime);
                isKeyPress = true;
                if (playOnce)
                {
                    audio.Play();
                    playOnce = false;
                }
            }
            else if (modeNumbr == 3)
            {
                if (Application.isEditor)
                {
                    // The move happens before the speed change, so each frame travels at the
                    // previous frame's speed.
                    player.position = player.position + new Vector3(0, 0, speed * Time.deltaTime);
                    if (Input.GetKey(KeyCode.UpArrow))
                    {
                        Manage_Speed();
                        isKeyPress = true;
                        if (playOnce)
                        {
                            audio.Play();
                            playOnce = false;
                        }
                    }
                    else
                    {
                        Reduce_Speed();
                        isKeyPress = false;
                    }
                }
                else
                {
                    player.position = player.position + new Vector3(0, 0, speed * Time.deltaTime);
                    if (Input.GetButton("joystick button 2") || Input.GetButton("joystick button 13"))
                    {
                        Manage_Speed();
                        isKeyPress = true;
                        if (playOnce)
                        {
                            audio.Play();
                            playOnce = false;
                        }
                    }
                    else
                    {
                        Reduce_Speed();
                        isKeyPress = false;
                    }
                }
            }

        }
    }

    void FixedUpdate()
    {
        if (!SimpleGUI.isGameOver && !SimpleGUI.isLevelclear && !SimpleGUI.IsPause && !SimpleGUI.isStop)
        {
            if (Application.isEditor)
            {
                dir = Vector3.zero;
                dir.x = Input.GetAxis("Horizontal");
            }
            else
            {
                dir = Vector3.zero;

                if (modeNumbr == 2)
                {
                    dir.x = Input.acceleration.x;
                }
                else if (modeNumbr == 3)
                {
                    // A dead zone of 0.3 ignores small stick readings, and the reading is negated
                    // before use.
                    if (Input.GetAxisRaw("X axis") > 0.3 || Input.GetAxisRaw("X axis") < -0.3)
                    {
                        dir.x = -Input.GetAxisRaw("X axis");
                    }
                }
            }
            // Normalizing only above length 1 keeps partial tilt or stick input proportional and
            // caps larger readings.
            if (dir.sqrMagnitude > 1)
            {

                dir.Normalize();
            }
            dir *= Time.deltaTime;

            // Example for levels up to 6: between x 2.2 and 5 any input moves the object. At x 1.8
            // only positive dir moves it, and above 5 only negative dir does.
            if (levelNumbr <= 6)
            {
                if (transform.position.x <= 5f)
                {
                    if (transform.position.x > 2.2f)
                    {
                        transform.Translate(dir * 10f);
                    }

                    else
                    {
                        if (dir.x > 0)
                        {
                            transform.Translate(dir * 10f);
                        }
                    }
                }
                else
                {
                    if (transform.position.x <= 2.2f)
                    {
                        if (dir.x > 0)
                        {
                            transform.Translate(dir * 10f);
                        }
                    }
                    else if (transform.position.x > 5f)
                    {
                        if (dir.x < 0)
                        {
                            transform.Translate(dir * 10f);
                        }
                    }
                }
            }
            else if (levelNumbr > 6)
            {
                // Levels above 6 use a wider band, from 1.5 to 12.8, and a steering factor of 20
                // instead of 10.
                if (transform.position.x <= 12.8f)
                {
                    if (transform.position.x > 1.5f)
                    {
                        transform.Translate(dir * 20f);
                    }

                    else
                    {
                        if (dir.x > 0)
                        {
                            transform.Translate(dir * 20f);
                        }
                    }
                }
                else
                {
                    if (transform.position.x <= 1.5f)
                    {
                        if (dir.x > 0)
                        {
                            transform.Translate(dir * 20f);
                        }
                    }
                    else if (transform.position.x > 12.8f)
                    {
                        if (dir.x < 0)
                        {
                            transform.Translate(dir * 20f);
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Speed grows by 0.05 per call while it is at or below targetSpeed, so it can end up to 0.05
    /// above it. With a target of 20, it takes roughly 400 calls from rest.
    /// </summary>
    public void Manage_Speed()
    {
        if (speed <= targetSpeed)
        {
            speed += 0.05f;
        }
    }

    /// <summary>
    /// Speed falls by 0.01 per call, five times slower than it rises. Once it is no longer above
    /// zero it is set to 0, the audio stops, and playOnce is set so the next acceleration starts
    /// the audio again.
    /// </summary>
    void Reduce_Speed()
    {

        if (speed > 0)
        {
            speed -= 0.01f;
        }
        else
        {
            speed = 0;
            audio.Stop();
            playOnce = true;
        }
    }
}
