/*
 * Runs the HUD and end-of-run flow of a gameplay scene. Start reads "EnvNumber" and "control",
 * which the menu writes, to choose the active player object, the speed panel and the gamepad
 * icons. Each frame, Update copies the speed from turn, adjusts and rounds it for display, and
 * toggles pause on Escape. Once isGameOver or isLevelclear becomes true, it shows the matching
 * panel, hides the speed panel and schedules the "AdScene" load. MainMenuScript clears these
 * static flags when the menu loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class SimpleGUI : MonoBehaviour {

	public static int counter = 1;
	public GUISkin skin;
	
	public static bool IsPause;
	public static bool isGameOver;
	public static bool isLevelclear;
	public static bool isStop;
	
	public GameObject gmOvrpanel;
	public GameObject LvlClearPanel;
	public GameObject pausePanel;
	public GameObject IdleStatePanel;

	public GameObject demoPanel;

	/// <summary>
	/// Counts down from 5 after game over. It only decreases while at least 1, so it stops just
	/// below 1 (for example 1.01 − 0.02 = 0.99) instead of reaching 0.
	/// </summary>
	float timer;
	public Text timerText1;
	public Text timerText2;
	
	public GameObject timerObj;
	public GameObject timerObj2;
	
	public GameObject speed_level1;
	public GameObject speed_level2;
	public GameObject speed_level3;
	public GameObject speed_level4;
	public GameObject speed_level5;
	public GameObject speed_level6;
	public Text speedTxt;
	public Text speedTxt2;

	float Timer;
	
	public static bool isQuit;

	
	public AudioClip btnclickSound;
	public GameObject game_music = null;
	public GameObject BtoothOn = null;
	public GameObject BtoothOn2 = null;
	public GameObject BtoothOff = null;
	public GameObject BtoothOff2 = null;

	AudioSource audio;
	AudioSource myAudio;

	public Texture2D pauseText;
	bool once;
	int levelNumbr;
	float mySpeed;
	float playerSpeed;
	bool playOnce;
	string levelname;
	public static bool callAdOnce;
	/// <summary>
	/// Makes the pause ads be requested once per pause. Resuming sets it back to true.
	/// </summary>
	public static bool ispauseAD;

	void Awake()
	{
		// Music plays on game_music's AudioSource, while clicks play on this object's own
		// AudioSource.
		audio = game_music.GetComponent<AudioSource>();
		myAudio = GetComponent<AudioSource>();
	}

	void Start()
	{

		//Check for Internet Connection
	if (Application.internetReachability == NetworkReachability.NotReachable) 
	{
			Debug.Log("Error. Check internet connection!");
			// Objects in gvrArr are hidden when no network is reachable and shown otherwise; this
			// is checked only once, at Start.
			for(int i = 0; i < gvrArr.Length; i++){

				gvrArr[i].SetActive(false);
			}

	}else{
		print("else");
		for(int i = 0; i < gvrArr.Length; i++){
			gvrArr[i].SetActive(true);

		}
	}



		// Makes Update start or stop the music according to "MusicOn" once, on its first frame.
		playMusic = true;

		ispauseAD = true;
		isStop = false;
		callAdOnce = true;
		mySpeed = 0.5f;
		// "True" sets full volume and "False" mutes. Any other value leaves the listener volume as
		// it was.
		if(PlayerPrefs.GetString("SoundOn") == "True")
		{
			AudioListener.volume = 1;
		}
		if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			AudioListener.volume = 0;
		}
		playOnce = true;
		Timer = 0;
		once = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		timer = 5;
			IsPause = false;
			isGameOver = false;
			isLevelclear = false;
			Time.timeScale = 1;
			timerObj.SetActive(false);
			timerObj2.SetActive(false);
			// Mode 1 uses player_1 with myCam and no cockpit view, while modes 2 and 3 use
			// player_2. Any other value, including 0 for a missing key, changes neither player.
			levelNumbr = PlayerPrefs.GetInt("EnvNumber");
			modeNumbr = PlayerPrefs.GetInt("control");
			if(modeNumbr == 1)
			{
			cockpitView.SetActive(false);
			IdleStatePanel.SetActive(false);
			player_1.gameObject.SetActive(true);
			myCam.SetActive(true);
			player_2.gameObject.SetActive(false);

			}
			else if(modeNumbr == 2 || modeNumbr == 3)
			{
			player_1.gameObject.SetActive(false);
			player_2.gameObject.SetActive(true);
			}
			
			// Levels 7–9 reuse the speed panels of levels 1–3.
			if(levelNumbr == 1)
			{
				speed_level1.SetActive(true);			
			}
			else if(levelNumbr == 2)
			{
				speed_level2.SetActive(true);
			}
			else if(levelNumbr == 3)
			{
				speed_level3.SetActive(true);
			}
				else if(levelNumbr == 4)
			{
				speed_level4.SetActive(true);			
			}
			else if(levelNumbr == 5)
			{
				speed_level5.SetActive(true);
			}
			else if(levelNumbr == 6)
			{
				speed_level6.SetActive(true);
			}
				else if(levelNumbr == 7)
			{
				speed_level1.SetActive(true);			
			}
			else if(levelNumbr == 8)
			{
				speed_level2.SetActive(true);
			}
			else if(levelNumbr == 9)
			{
				speed_level3.SetActive(true);
			}
			
			gmOvrpanel.SetActive(false);
			LvlClearPanel.SetActive(false);


			if(modeNumbr == 3)
			{
				
				// Only gamepad mode shows connection icons: "on" when any joystick name is
				// reported, "off" otherwise.
				if(Input.GetJoystickNames().Length > 0)
				{
					BtoothOn.SetActive(true);
					BtoothOn2.SetActive(true);
					BtoothOff.SetActive(false);
					BtoothOff2.SetActive(false);
				}
				else
				{
					BtoothOn.SetActive(false);
					BtoothOn2.SetActive(false);
					BtoothOff.SetActive(true);
					BtoothOff2.SetActive(true);
				}
			}
			
			levelname = Application.loadedLevelName;
			PlayerPrefs.SetString("name" , levelname);
			PlayerPrefs.Save();
		

			// panel_1 and panel_2 stay visible for the first 5 s.
			Invoke("panel_Off" , 5);
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideLargeNativeAd();

	}

	void panel_Off(){
		panel_1.SetActive(false);
		panel_2.SetActive(false);
	}

	// Hides the speed panel that Start showed for this level; levels 7 to 9 use those of 1 to 3.
	void speedPanel_Off(){
		if(levelNumbr == 1 || levelNumbr == 7)
		{
			speed_level1.SetActive(false);
		}
		else if(levelNumbr == 2 || levelNumbr == 8)
		{
			speed_level2.SetActive(false);
		}
		else if(levelNumbr == 3 || levelNumbr == 9)
		{
			speed_level3.SetActive(false);
		}
		else if(levelNumbr == 4)
			speed_level4.SetActive(false);
		else if(levelNumbr == 5)
			speed_level5.SetActive(false);
		else if(levelNumbr == 6)
			speed_level6.SetActive(false);
	}
	void Update()
	{
		// mySpeed starts from turn's speed every frame, so HandleSpeed's changes last only for
		// that frame's display.
		playerSpeed = turn.speed;
		
		mySpeed = playerSpeed;
		HandleSpeed();	
		
		// Music and pause are handled only while the run has neither ended nor been cleared.
		if(isGameOver != true && isLevelclear != true)
		{
			if(playMusic)
			{
				
				if(PlayerPrefs.GetString("MusicOn") == "True")
				{
					
					audio.Play();
				}
				if(PlayerPrefs.GetString("MusicOn") == "False")
				{
					
					audio.Stop();
				}
				playMusic = false;
			}
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				// Pausing sets timeScale to 0 and mutes the listener. Resuming restores timeScale
				// to 1, but restores the volume only when "SoundOn" is "True".
				IsPause = !IsPause;
				if(IsPause == true)
				{
					pausePanel.SetActive(true);
					AudioListener.volume = 0;
					Time.timeScale = 0;

				if(ispauseAD)
				{
					ispauseAD = false;
					AdsManager.Instance.showBanner();
					AdsManager.Instance.showNativeAds("large");
					AdsManager.Instance.showUnityHeyzapApplovin();
				}

				}
				else
				{
					ispauseAD = true;
					pausePanel.SetActive(false);
					if(PlayerPrefs.GetString("SoundOn") == "True")
						AudioListener.volume = 1;
					Time.timeScale = 1;

					AdsManager.Instance.hideBanner();
					AdsManager.Instance.hideLargeNativeAd();

				}	
			}	
				
		}
		
		mySpeed=Mathf.Round(mySpeed);
        speedTxt.text = mySpeed.ToString();
        speedTxt2.text = mySpeed.ToString();
		if(isGameOver == true)
		{
			AudioListener.volume = 0;
			// Keeps time running so that the countdown (which uses deltaTime) and the scaled-time
			// Invoke of loadNextLevel both advance.
			Time.timeScale = 1;
			
			IdleStatePanel.SetActive(false);
			gmOvrpanel.SetActive(true);
			speedPanel_Off();
			
			timerObj.SetActive(true);
			timerObj2.SetActive(true);
			
           	 if(timer >= 1)
			{
			timer -= Time.deltaTime;
			}
			timerText1.text = timer.ToString();
			timerText2.text = timer.ToString();
		
			Invoke("loadNextLevel" , 3f);
		}
		if(isLevelclear == true ) 
		{
			
			Time.timeScale = 1;
			IsPause = false;
			AudioListener.volume = 0;
			IdleStatePanel.SetActive(false);
			speedPanel_Off();
			
			// In demo mode, a clear shows demoPanel and stores level 1 with control 2, so the next
			// run starts level 1 in tilt mode.
			if(modeNumbr == 1)
			{
				demoPanel.SetActive(true);

				PlayerPrefs.SetInt("EnvNumber",1);
				PlayerPrefs.SetInt("control" , 2);
				PlayerPrefs.Save();
			}
			else
			{
				// Clearing level N opens level N + 1 in MainMenuScript: LevelaClear for 1 ... LevelHClear for 8.
				if(levelNumbr >= 1 && levelNumbr <= 8)
					PlayerPrefs.SetString("Level" + "abcdeFGH"[levelNumbr - 1] + "Clear", "True");
				PlayerPrefs.Save();
				LvlClearPanel.SetActive(true);
				// After the unlock is saved, AdScene loads with no delay.
				Invoke("loadNextLevel" , 0f);
			}
			
			
		}
		
		
	}
	
	/// <summary>
	/// While a key is held and the bike moves, mySpeed grows by a per-level factor whenever it is
	/// below that level's cap (90, 100 or 110). For example, level 1 at 10 gives 10 + 10 × 3.42 =
	/// 44.2, and 80 gives 353.6, because the cap is checked before the increase. Without a key
	/// held, a moving speed of 10 becomes 10 × 3.42 − 1 = 33.2.
	/// </summary>
	void HandleSpeed()
	{
		if(playerSpeed > 0 && turn.isKeyPress)
		{
			if(levelNumbr == 1)
			{
				if(mySpeed < 90)
				mySpeed += mySpeed * 3.42f;
			}
			else if(levelNumbr == 2)
			{
				if(mySpeed < 100)
				mySpeed += mySpeed * 3f;
			}
			else if(levelNumbr == 3)
			{
				if(mySpeed < 110)
				mySpeed += mySpeed * 3.4f;
			}
				else if(levelNumbr == 4)
			{
				if(mySpeed < 90)
				mySpeed += mySpeed * 3.42f;
			}
			else if(levelNumbr == 5)
			{
				if(mySpeed < 100)
				mySpeed += mySpeed * 3f;
			}
			else if(levelNumbr == 6)
			{
				if(mySpeed < 110)
				mySpeed += mySpeed * 2.63f;
			}
				else if(levelNumbr == 7)
			{
				if(mySpeed < 90)
				mySpeed += mySpeed * 3.42f;
			}
			else if(levelNumbr == 8)
			{
				if(mySpeed < 100)
				mySpeed += mySpeed * 3f;
			}
			else if(levelNumbr == 9)
			{
				if(mySpeed < 110)
				mySpeed += mySpeed * 2.63f;
			}
		}
		else if(playerSpeed > 0 && mySpeed > 0)
		{
			mySpeed = mySpeed * 3.42f - 1;
		}
	}
	
	/// <summary>
	/// Reloads the current scene by build index. The volume is reset and the click played only when
	/// "SoundOn" is "True".
	/// </summary>
	public void Restart_Func()
	{
		if(PlayerPrefs.GetString("SoundOn") == "True")
		{
			AudioListener.volume = 1;
			myAudio.PlayOneShot(btnclickSound);
		}
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
	
	/// <summary>
	/// Loads "MainMenu", whose Start resets the time scale and SimpleGUI's static flags.
	/// </summary>
	public void MenuFunc()
	{
		if(PlayerPrefs.GetString("SoundOn") == "True")
		{
			AudioListener.volume = 1;
			myAudio.PlayOneShot(btnclickSound);
		}
		SceneManager.LoadScene("MainMenu");
	AdsManager.Instance.hideLargeNativeAd();
	}
	
	/// <summary>
	/// Does the same as resuming with Escape, including hiding the pause ads.
	/// </summary>
	public void ResumeFunc()
	{
		pausePanel.SetActive(false);	
		IsPause = false;
		ispauseAD = true;
		Time.timeScale = 1;
		if(PlayerPrefs.GetString("SoundOn") == "True")
		{
			AudioListener.volume = 1;
			myAudio.PlayOneShot(btnclickSound);
		}

		
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideLargeNativeAd();
	}
	
	/// <summary>
	/// Sets the time scale to 1 before reloading, since a paused run leaves it at 0.
	/// </summary>
	void AutoReload()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
	
	/// <summary>
	/// Every end of a run goes to "AdScene", whatever the outcome.
	/// </summary>
	void loadNextLevel()
	{
		SceneManager.LoadScene("AdScene");
	}

	public static bool playMusic;

	public GameObject[] gvrArr;


	public Transform player_1; 
	public Transform player_2;
	public Transform player_3; 
	public GameObject cockpitView;
	public GameObject myCam;

	public GameObject panel_1;
	public GameObject panel_2;
	/// <summary>
	/// The "control" pref read at Start: 1 for demo, 2 for tilt, 3 for gamepad, as MainMenuScript's
	/// mode buttons write it.
	/// </summary>
	int modeNumbr;

}
