using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the host example as a player would, on a fresh PlayerPrefs file, with Unity's statics reset.
public static class Game
{
	public const int MainMenu = 1, GamePlay = 3, SnowLevel = 4, Forest = 5, AdScene = 6;

	public static void Start(string prefs = null)
	{
		PlayerPrefs.path = prefs ?? Path.GetTempFileName();
		MainMenuScript.isMainMenu = true;
		MainMenuScript.isLevelSelect = MainMenuScript.ModeScreen = MainMenuScript.isQuit = MainMenuScript.isPlay = false;
		MainMenuScript.isDemo = MainMenuScript.isTilt = MainMenuScript.isgmpad = false;
		SimpleGUI.IsPause = SimpleGUI.isGameOver = SimpleGUI.isLevelclear = SimpleGUI.isStop = false;
		turn.speed = 0;
		Time.timeScale = AudioListener.volume = 1;
		Input.joysticks = new string[0];
		Application.isEditor = false;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		AdsManager.Instance = new AdsManager();
		ImmersiveAds.ImmersvAdsInstance = new ImmersiveAds();
		Host.Start();
	}

	// The main menu after the splash, on the level select screen in tilt mode.
	public static void LevelSelect()
	{
		Start();
		Do("wait 3.6", "click playfunc", "click TiltBtn", "click NextBtn");
	}

	// A race scene as level select leaves it: the control mode and level saved, sound and music on.
	public static void Race(int control, int level, int scene = GamePlay)
	{
		Start();
		PlayerPrefs.SetInt("control", control);
		PlayerPrefs.SetInt("EnvNumber", level);
		PlayerPrefs.SetString("SoundOn", "True");
		PlayerPrefs.SetString("MusicOn", "True");
		Engine.Load(scene);
		Do("wait 0.1");
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands) Host.Do(command);
	}

	public static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	public static string Scene { get { return Application.loadedLevelName; } }

	public static Transform Rider { get { return Find("player_2").transform; } }
}
