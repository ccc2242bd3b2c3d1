/*
 * Runs the main menu scene. Static flags (isMainMenu, ModeScreen, isLevelSelect, isQuit) record
 * which screen is current. Button handlers and the Escape key change those flags, and OnGUI
 * activates the matching panel. Start restores the sound and music settings from PlayerPrefs and
 * unlocks each level button whose previous level's clear key is "True". Update keeps the toggle
 * icons, background music and control-mode check marks in step with PlayerPrefs every frame.
 * Picking a level stores "EnvNumber" and a scene name, then plays a loading animation before
 * LoadScene starts the async load that drives the loading bar and bike.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MainMenuScript : MonoBehaviour {
	
	/// <summary>
	/// Being static, these screen flags keep their values when a scene is loaded, so the menu
	/// resumes in whatever state they last held.
	/// </summary>
	public static bool isMainMenu = true;
	
	public static bool isLevelSelect;
	
	public static bool ModeScreen;
	public static bool showAd = true;
	public static bool showBanner = true;
	
	
	
	public GUISkin skin;

	/// <summary>
	/// isQuit is toggled by Escape on the main menu, and OnGUI shows the quit panel while it is
	/// true. playfunc sets isPlay and BackFunc clears it.
	/// </summary>
	public static bool isQuit , isPlay;

	
	public AudioClip btnclickSound;
	public GameObject game_audio;
	
	/// <summary>
	/// LoadScene sets this. While it is non-null, Update maps its progress onto the loading bar and
	/// the bike position.
	/// </summary>
	AsyncOperation async;
	
	/// <summary>
	/// Each level_N handler sets this before playAnim, and LoadScene reads it 0.85 s later.
	/// </summary>
	string levelname;
	
	/// <summary>
	/// Lets Update call Bgaudio.Play only on the first frame that sees music on, instead of
	/// restarting the clip every frame.
	/// </summary>
	bool playmusiconce;
	
	public GameObject MenuPanel;
	public GameObject levelScreenpanel;
	public GameObject modeScreenPanel;
	
	public GameObject settingPanel;
	
	public GameObject nextBtn;
	public GameObject quitPanel;
	public GameObject PlayBtnObj;
	
	public GameObject soundOnObj;
	public GameObject soundOffObj;
	public GameObject MusicOnObj;
	public GameObject MusicOffObj;
	/// <summary>
	/// Mirrors the "SoundOn" pref. ToggleSound flips it and writes it back.
	/// </summary>
	bool SoundOn;
	bool MusicOn;
	
	public GameObject title;
	public Image loadingBar;
	/// <summary>
	/// Once set, OnGUI hides backBtn on every call.
	/// </summary>
	bool isloading;

	public GameObject backBtn;

	AudioSource audio;
	AudioSource Bgaudio;

	/// <summary>
	/// Control-mode flags. Update turns one on from the "control" pref (1, 2 or 3), and each mode
	/// button clears the other two.
	/// </summary>
	public static bool isDemo, isgmpad, isTilt;
	public GameObject demoBtn;
	public GameObject Demochkd;
	public GameObject gmpadBtn;
	public GameObject gmpadChkd;
	public GameObject tiltBtn;
	public GameObject tiltchkd;
	public RectTransform bike;
	/// <summary>
	/// The bike's x at Start. Update adds progress × 750, so at progress 0.5 the bike sits 375
	/// units to the right of this point.
	/// </summary>
	float startingPoint;
	
	bool isSetting;
	
	
	public GameObject Level2;
	public GameObject level2_Lock;

	public GameObject Level3;
	public GameObject Level3_Lock;
	
	public GameObject Level4;
	public GameObject level4_Lock;
	
	public GameObject Level5;
	public GameObject Level5_Lock;
	
	public GameObject Level6;
	public GameObject Level6_Lock;
	
	public GameObject Level7;
	public GameObject Level7_Lock;
	
	public GameObject Level8;
	public GameObject Level8_Lock;
	
	public GameObject Level9;
	public GameObject Level9_Lock;
	public GameObject loading_Panel;


	/// <summary>
	/// Makes the quit-screen ads be requested once per opening of the quit panel. It is reset when
	/// the panel closes through Escape or NoFunc.
	/// </summary>
	bool quitAD;

	void Awake()
	{
		audio = GetComponent<AudioSource>();
		// Requires game_audio to be assigned and to carry an AudioSource; otherwise later Play and
		// Stop calls fail.
		Bgaudio = game_audio.GetComponent<AudioSource>();


	}

	void Start()
	{
		quitAD = true;
		startingPoint = bike.localPosition.x;

		isSetting = false;
		// GetString returns an empty string for a missing key, so this branch runs on a first
		// launch and starts with all three control flags off.
		if(PlayerPrefs.GetString("Firsttime") == ""){
			PlayerPrefs.SetString("Firsttime","true");
			PlayerPrefs.Save();
			isTilt = isgmpad = isDemo = false;

		}
		// The title and Play button appear 0.5 s after Start, through playAnimation.
		Invoke("playAnimation",0.5f);
		playmusiconce = true;
		
		MenuPanel.SetActive(true);
		
		// Keeps the screen from dimming or sleeping while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// SimpleGUI's static game flags and the time scale can still hold gameplay values when
		// this scene loads (pausing sets timeScale to 0), so they are cleared here.
		SimpleGUI.isLevelclear = SimpleGUI.IsPause = SimpleGUI.isGameOver = false;
		Time.timeScale = 1;
		isQuit = false;
		// A missing key becomes "True". The if/else below then normalises the value: anything
		// other than "False" is saved as "True", so a stored "yes" becomes "True".
		if(PlayerPrefs.GetString("SoundOn") == "")
		{
			PlayerPrefs.SetString("SoundOn", "True");
			SoundOn = true;
		}
		if(PlayerPrefs.GetString("SoundOn")== "False")
		{
			PlayerPrefs.SetString("SoundOn", "False");
			PlayerPrefs.Save();
			SoundOn = false;
		}
		else
		{
			PlayerPrefs.SetString("SoundOn", "True");
			PlayerPrefs.Save();
			SoundOn = true;
		}		
		
		// Music gets the same normalisation, and a missing key also counts as on.
		if(PlayerPrefs.GetString("MusicOn")== "False")
		{
			PlayerPrefs.SetString("MusicOn", "False");
			PlayerPrefs.Save();
			MusicOn = false;
			MusicOnObj.SetActive(false);
		}
		else
		{
			PlayerPrefs.SetString("MusicOn", "True");
			PlayerPrefs.Save();
			MusicOn = true;
			MusicOnObj.SetActive(true);
		}

		// Level N+1 unlocks when level N's clear key is "True"; SimpleGUI writes these keys when a
		// level is cleared. Each level shows either its playable button or its lock. Level 1 has
		// no lock.
		if(PlayerPrefs.GetString("LevelaClear") == "True")
		{
			Level2.SetActive(true);
			level2_Lock.SetActive(false);
		}else{
			Level2.SetActive(false);
			level2_Lock.SetActive(true);
		}
		if(PlayerPrefs.GetString("LevelbClear") == "True")
		{
			Level3.SetActive(true);
			Level3_Lock.SetActive(false);
		}else{
			Level3.SetActive(false);
			Level3_Lock.SetActive(true);
		}
		if(PlayerPrefs.GetString("LevelcClear") == "True")
		{
			Level4.SetActive(true);
			level4_Lock.SetActive(false);
		}else{
			Level4.SetActive(false);
			level4_Lock.SetActive(true);
		}
		if(PlayerPrefs.GetString("LeveldClear") == "True")
		{
			Level5.SetActive(true);
			Level5_Lock.SetActive(false);
		}else{
			Level5.SetActive(false);
			Level5_Lock.SetActive(true);
		}
		if(PlayerPrefs.GetString("LeveleClear") == "True")
		{
			Level6.SetActive(true);
			Level6_Lock.SetActive(false);
		}else{
			Level6.SetActive(false);
			Level6_Lock.SetActive(true);
		}
		if(PlayerPrefs.GetString("LevelFClear") == "True")
		{
			Level7.SetActive(true);
			Level7_Lock.SetActive(false);
		}else{
			Level7.SetActive(false);
			Level7_Lock.SetActive(true);
		}
		if(PlayerPrefs.GetString("LevelGClear") == "True")
		{
			Level8.SetActive(true);
			Level8_Lock.SetActive(false);
		}else{
			Level8.SetActive(false);
			Level8_Lock.SetActive(true);
		}
		if(PlayerPrefs.GetString("LevelHClear") == "True")
		{
			Level9.SetActive(true);
			Level9_Lock.SetActive(false);
		}else{
			Level9.SetActive(false);
			Level9_Lock.SetActive(true);
		}


		// The banner shows on entry, and each level handler hides it before gameplay loads.
		AdsManager.Instance.showBanner();
	}
	void playAnimation(){
		title.SetActive(true);
		PlayBtnObj.SetActive(true);
	}

	void Update()
	{
		if(async != null)
		{
			loadingBar.fillAmount = async.progress;
			bike.localPosition = new Vector3(startingPoint + async.progress * 750,bike.localPosition.y,bike.localPosition.z);
		}
		
		// Icons are derived from PlayerPrefs every frame, so any code that writes "SoundOn" or
		// "MusicOn" is reflected here without further calls.
		if(PlayerPrefs.GetString("SoundOn")== "True")
		{
			soundOnObj.SetActive(true);
			soundOffObj.SetActive(false);
		}
		else
		{
			soundOnObj.SetActive(false);
			soundOffObj.SetActive(true);
		}
			
		if(PlayerPrefs.GetString("MusicOn")== "True")
		{
			MusicOnObj.SetActive(true);
			MusicOffObj.SetActive(false);
			if(playmusiconce)
			{
				AudioListener.volume = 1;
				Bgaudio.Play();
				playmusiconce = false;
			}
		}
		
		// Stops the music on every frame while the pref is "False". A value that is neither "True"
		// nor "False" leaves the icons and music untouched.
		if(PlayerPrefs.GetString("MusicOn")== "False")
		{
			MusicOnObj.SetActive(false);
			MusicOffObj.SetActive(true);
			Bgaudio.Stop();
		}
		
		// On the main menu, Escape toggles the quit panel. Elsewhere it steps back one screen. The
		// level-select block runs after the mode-screen block and sets ModeScreen true, so one
		// press moves back only one step.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(isMainMenu)
			{
				isQuit=!isQuit;								
				if(isQuit == true)
				{
					quitPanel.SetActive(true);
					MenuPanel.SetActive(false);	
					settingPanel.SetActive(false);
					isSetting = false;	
					if(quitAD)
					{
						quitAD = false;
						AdsManager.Instance.showNativeAds("large");
						AdsManager.Instance.showUnityHeyzapApplovin();
					}
				}
				else if(isQuit == false)
				{
					quitAD = true;
					quitPanel.SetActive(false);
					MenuPanel.SetActive(true);				

					AdsManager.Instance.hideLargeNativeAd();

				}
			}				
			if(ModeScreen && isMainMenu != true)
			{
				modeScreenPanel.SetActive(false);	
				ModeScreen = false;
				isMainMenu = true;
			}
			if(isLevelSelect && isMainMenu != true)
			{
				isLevelSelect = false;                                                  
				ModeScreen = true;
				levelScreenpanel.SetActive(false);	
				Time.timeScale = 1;
			}				
		}
				
		// This only ever turns a flag on; clearing the others is left to the mode buttons. For
		// example, after TiltBtn stores 2 and clears isDemo and isgmpad, the next frame sets
		// isTilt.
		if(PlayerPrefs.GetInt("control") == 1)
		{
			isDemo = true;
		}
		else if(PlayerPrefs.GetInt("control") == 2)
		{
			isTilt = true;
		}
		else if(PlayerPrefs.GetInt("control") == 3)
		{
			isgmpad = true;
		}
				
		// If more than one flag is true, the check marks follow the priority demo, then gamepad,
		// then tilt.
		if(isDemo == true)
		{			
			tiltchkd.SetActive(false);
			gmpadChkd.SetActive(false);
			Demochkd.SetActive(true);
		}
		else if(isgmpad == true)
		{
			gmpadChkd.SetActive(true);
			Demochkd.SetActive(false);
			tiltchkd.SetActive(false);
		}
		else if(isTilt == true)
		{
			gmpadChkd.SetActive(false);
			Demochkd.SetActive(false);
			tiltchkd.SetActive(true);
		}
		
		// Next is offered only after some control mode has been chosen.
		if(isDemo == true || isgmpad == true || isTilt == true)
		{
			nextBtn.SetActive(true);
		}
		else
		{
			nextBtn.SetActive(false);
		}
	}
	
	/// <summary>
	/// Clears isMainMenu, then loads the scene that follows this one in build order; because the
	/// flag is static, it keeps that value after the load.
	/// </summary>
	public void playfunc()
	{
		isPlay = true;
		
		settingPanel.SetActive(false);
		isSetting = false;
		playSound();
		isMainMenu = false;
		Application.LoadLevel(Application.loadedLevel + 1);
		AdsManager.Instance.ShowAdmobHeyzap();
		
	}

	/// <summary>
	/// Closing plays "popDown" but leaves settingPanel active.
	/// </summary>
	public void settingFunc()
	{       
		playSound();
		isSetting=!isSetting;
		if(isSetting == true)
		{
			settingPanel.SetActive(true);
			settingPanel.GetComponent<Animation>().Play("popup");
		}
		else
		{
			settingPanel.GetComponent<Animation>().Play("popDown");
		}
		
	}
	
	public void yesFunc()
	{
		playSound();
		Application.Quit();
	}
	
	/// <summary>
	/// After these resets, OnGUI shows the menu and hides the quit panel on its next call.
	/// </summary>
	public void NoFunc()
	{
		playSound();
		isQuit=false;
		quitAD = true;
		isMainMenu = true;
		Time.timeScale = 1;
		AdsManager.Instance.hideLargeNativeAd();
	}
	

	
	/// <summary>
	/// Each mode button stores its mode in "control" (1 here, 2 for tilt, 3 for gamepad) and clears
	/// the other two flags.
	/// </summary>
	public void DemoBtn()
	{
		isgmpad = false;
		isTilt = false;
		playSound();
		PlayerPrefs.SetInt("control" , 1);
		PlayerPrefs.Save();
		
	}
	public void TiltBtn()
	{
		isgmpad = false;
		isDemo = false;
		playSound();
		PlayerPrefs.SetInt("control" , 2);
		PlayerPrefs.Save();
		
	}
	public void GamepadBtn()
	{
		isDemo = false;
		isTilt = false;
		playSound();
		PlayerPrefs.SetInt("control" , 3);
		PlayerPrefs.Save();
		
	}
	/// <summary>
	/// In demo mode Next loads "GamePlay" directly and skips level select. Otherwise it flips the
	/// flags so that OnGUI shows the level screen.
	/// </summary>
	public void NextBtn()
	{
		
		if(isDemo == false)
		{
			playSound();
			ModeScreen = false;
			isLevelSelect = true;
		}
		else{
			playSound();
			Application.LoadLevel("GamePlay");	
		}
		
	}
	
	/// <summary>
	/// Steps back one screen, the same way Escape does away from the main menu.
	/// </summary>
	public void BackFunc()
	{
		isPlay = false;
		playSound();
		if(isLevelSelect == true)
		{
			isLevelSelect = false;
			ModeScreen = true;
			levelScreenpanel.SetActive(false);	
			Time.timeScale = 1;
		}
		else if(ModeScreen == true)
		{
			modeScreenPanel.SetActive(false);	
			ModeScreen = false;
			isMainMenu = true;
		}
	}
	
	/// <summary>
	/// The loading animation plays for 0.85 s before LoadScene starts loading levelname.
	/// </summary>
	public void playAnim()
	{
		Invoke("LoadScene",0.85f);
		loading_Panel.GetComponent<Animation>().Play("loadingAnim");
	}

	/// <summary>
	/// Assigning async starts Update driving the bar and bike, and isloading makes OnGUI hide the
	/// back button.
	/// </summary>
	void LoadScene(){
		async = Application.LoadLevelAsync(levelname);
		LoadALevel(levelname);
		isloading = true;

	}
	/// <summary>
	/// Level 1 needs no unlock. EnvNumber tells SimpleGUI which speed panel to show and which clear
	/// key to write.
	/// </summary>
	public void level_1()
	{
		PlayerPrefs.SetInt("EnvNumber",1);
		PlayerPrefs.Save();
		levelname = "GamePlay";		
		playSound();
		playAnim();
		AdsManager.Instance.hideBanner();
	}
	/// <summary>
	/// Levels 2 to 9 follow this pattern: tapping a locked level does nothing. Levels 1–3 load
	/// "GamePlay", 4–6 "snowLevel" and 7–9 "Forest"; EnvNumber tells the levels sharing a scene
	/// apart.
	/// </summary>
	public void level_2()
	{
		if(PlayerPrefs.GetString("LevelaClear") == "True")
		{
			PlayerPrefs.SetInt("EnvNumber",2);
			PlayerPrefs.Save();
			levelname = "GamePlay";			
			playSound();
			playAnim();
			AdsManager.Instance.hideBanner();
		}
	}
	
	public void level_3()
	{
		if(PlayerPrefs.GetString("LevelbClear") == "True")
		{
			PlayerPrefs.SetInt("EnvNumber",3);
			PlayerPrefs.Save();
			levelname = "GamePlay";		
			
			playSound();
			playAnim();
			AdsManager.Instance.hideBanner();
		}
	}
	
	public void level_4()
	{
		if(PlayerPrefs.GetString("LevelcClear") == "True")
		{
			PlayerPrefs.SetInt("EnvNumber",4);
			PlayerPrefs.Save();
			levelname = "snowLevel";		
			playSound();
			playAnim();
			AdsManager.Instance.hideBanner();
		}
		
	}
	
	public void level_5()
	{
		if(PlayerPrefs.GetString("LeveldClear") == "True")
		{
			PlayerPrefs.SetInt("EnvNumber",5);
			PlayerPrefs.Save();
			levelname = "snowLevel";		
			playSound();
			playAnim();
			AdsManager.Instance.hideBanner();
		}
	}
	
	public void level_6()
	{
		if(PlayerPrefs.GetString("LeveleClear") == "True")
		{
			PlayerPrefs.SetInt("EnvNumber",6);
			PlayerPrefs.Save();
			levelname = "snowLevel";		
			playSound();
			playAnim();
			AdsManager.Instance.hideBanner();
		}
	}
	
	public void level_7()
	{
		if(PlayerPrefs.GetString("LevelFClear") == "True")
		{
			PlayerPrefs.SetInt("EnvNumber",7);
			PlayerPrefs.Save();
			levelname = "Forest";		
			playSound();
			playAnim();
			AdsManager.Instance.hideBanner();
		}
	}
	
	public void level_8()
	{
		if(PlayerPrefs.GetString("LevelGClear") == "True")
		{
			PlayerPrefs.SetInt("EnvNumber",8);
			PlayerPrefs.Save();
			levelname = "Forest";		
			playSound();
			playAnim();
			AdsManager.Instance.hideBanner();
		}
	}
	
	public void level_9()
	{
		if(PlayerPrefs.GetString("LevelHClear") == "True")
		{
			PlayerPrefs.SetInt("EnvNumber",9);
			PlayerPrefs.Save();
			levelname = "Forest";		
			playSound();
			playAnim();
			AdsManager.Instance.hideBanner();
		}
	}
	
	
	
	/// <summary>
	/// Flips only the stored sound setting and its icons. playSound and SimpleGUI read the pref
	/// later.
	/// </summary>
	public void ToggleSound()
	{
		
		SoundOn = !SoundOn;
		soundOnObj.SetActive(SoundOn);
		soundOffObj.SetActive(!SoundOn);
		
		
		if(SoundOn == false)
		{
			PlayerPrefs.SetString("SoundOn", "False");
		}
		else if(SoundOn == true)
		{
			PlayerPrefs.SetString("SoundOn", "True");
		}
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Turns music off. It stops the clip and writes the pref only when the pref is "True", but
	/// updates the icons in any case.
	/// </summary>
	public void musicOnFunc()
	{
		if(PlayerPrefs.GetString("MusicOn")== "True")
		{
			Bgaudio.Stop();
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		}
		MusicOnObj.SetActive(false);
		MusicOffObj.SetActive(true);
		
	}
	/// <summary>
	/// The reverse of musicOnFunc: music restarts only when the pref is "False".
	/// </summary>
	public void musicOffFunc()
	{
		if(PlayerPrefs.GetString("MusicOn")== "False")
		{
			Bgaudio.Play();
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}
		MusicOnObj.SetActive(true);
		MusicOffObj.SetActive(false);
		
	}
	
	/// <summary>
	/// Plays the click only when "SoundOn" is exactly "True".
	/// </summary>
	void playSound()
	{
		if(PlayerPrefs.GetString("SoundOn") == "True")
		{
			audio.PlayOneShot(btnclickSound);
		}
	}
	
	/// <summary>
	/// Branches are tested in order and the first match wins. For example, with isQuit and
	/// isMainMenu both true, the first two fail, the third needs isMainMenu false, so the quit
	/// panel shows. Repeated calls in one frame only repeat the same SetActive results.
	/// </summary>
	void OnGUI()
	{
		GUI.skin = skin;
		
		if(isloading)
		{
			backBtn.SetActive(false);
		}
		
		
		if(isMainMenu == true && isQuit != true)
		{
			MenuPanel.SetActive(true);
			quitPanel.SetActive(false);
		}
		else if(ModeScreen == true && isMainMenu != true && isQuit != true)
		{
			modeScreenPanel.SetActive(true);
			MenuPanel.SetActive(false);
		}
		else if(isLevelSelect == true && isMainMenu != true && ModeScreen != true)
		{                                                                                                  
			levelScreenpanel.SetActive(true);
			modeScreenPanel.SetActive(false);
			MenuPanel.SetActive(false);
		}
		
		else if(isQuit == true)
		{
			quitPanel.SetActive(true);
			modeScreenPanel.SetActive(false);	
			MenuPanel.SetActive(false);
		}	
	}
	/// <summary>
	/// Starts an async load of the given scene, stores it in async for Update, and yields until the
	/// load completes.
	/// </summary>
	IEnumerator LoadALevel(string levelname)
	{
		async = Application.LoadLevelAsync(levelname);
	
		yield return  async;
	}

}
