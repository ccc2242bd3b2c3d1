/*
 * Walks the menus from the splash through the main menu, mode screen and level select using the
 * Game helpers. Each test checks the scene name, which objects are shown, PlayerPrefs values and
 * the ad flags and counters on AdsManager.Instance. Every test starts with Game.Start or a helper
 * built on it, so statics and prefs begin fresh. Passing a prefs path back into Start acts as a
 * restart that keeps the saved settings and unlocks.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void SplashSetsLevelOneAndLoadsTheMainMenuOnTheModeScreenAfterThreeSeconds()
	{
		Start();
		// The checks at 2.9 s and 3.1 s bracket the switch from the splash, so it must land within
		// 0.2 s of three seconds.
		Do("wait 2.9");
		Assert.Equal("Splash", Scene);
		Do("wait 0.2");
		Assert.Equal("MainMenu", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("EnvNumber"));
		Assert.True(MainMenuScript.ModeScreen);
	}

	[Fact]
	public void TitlePlaySettingsAndPlayLoadTheNextSceneWithAnAd()
	{
		Start();
		Do("wait 3.1");
		// At 3.1 s the play button is still hidden and by 3.6 s it shows, so the title buttons
		// appear in between.
		Assert.False(Shown("PlayBtnObj"));
		Do("wait 0.5");
		Assert.True(Shown("title") && Shown("PlayBtnObj"));
		Do("click settingFunc");
		Assert.Equal("popup", Find("settingPanel").GetComponent<Animation>().playing);
		Do("click settingFunc");
		Assert.Equal("popDown", Find("settingPanel").GetComponent<Animation>().playing);
		Do("click playfunc");
		// Index 2 lies between the MainMenu (1) and GamePlay (3) constants of Game, and the later
		// test sees it named ModeMenu.
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, AdsManager.Instance.fullScreenAds);
		Assert.True(Shown("modeScreenPanel") && !Shown("MenuPanel"));
	}

	[Fact]
	public void EscapeOpensAndClosesTheQuitPanelWithItsAdsOncePerOpening()
	{
		Start();
		Do("wait 3.6", "press Escape");
		Assert.True(Shown("quitPanel") && !Shown("MenuPanel"));
		Assert.True(AdsManager.Instance.largeNativeShown);
		Assert.Equal(1, AdsManager.Instance.fullScreenAds);
		Do("press Escape");
		Assert.True(!Shown("quitPanel") && Shown("MenuPanel"));
		Assert.False(AdsManager.Instance.largeNativeShown);
		// The quit panel is opened three times: by the first Escape, the third Escape (closed
		// again by NoFunc) and the fourth Escape. Each opening adds one full-screen ad, giving 3,
		// while closing adds none.
		Do("press Escape", "click NoFunc");
		Assert.True(!Shown("quitPanel") && Shown("MenuPanel"));
		Do("press Escape");
		Assert.Equal(3, AdsManager.Instance.fullScreenAds);
		Do("click yesFunc");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void EscapeAndBackStepBackFromLevelSelectToTheModeScreenToTheMainMenu()
	{
		LevelSelect();
		Assert.True(Shown("levelScreenpanel"));
		Do("press Escape");
		Assert.True(Shown("modeScreenPanel") && !Shown("levelScreenpanel"));
		Do("press Escape");
		Assert.True(Shown("MenuPanel") && !Shown("modeScreenPanel"));
		LevelSelect();
		Do("click BackFunc");
		Assert.True(Shown("modeScreenPanel") && !Shown("levelScreenpanel"));
		Do("click BackFunc");
		Assert.True(Shown("MenuPanel"));
	}

	[Fact]
	public void SoundAndMusicSettingsPersistAcrossARestart()
	{
		// The same temp file is reused by the second Start, so the sound and music choices must
		// survive it.
		string prefs = System.IO.Path.GetTempFileName();
		Start(prefs);
		Do("wait 3.6");
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.True(Find("game_audio").GetComponent<AudioSource>().isPlaying);
		AudioSource click = Find("MainMenu").GetComponent<AudioSource>();
		Do("click settingFunc");
		Assert.Equal(1, click.oneShots);
		Do("click ToggleSound", "click settingFunc");
		// The count stays at 1 after ToggleSound and a second settingFunc click, so once sound is
		// off neither click plays a one-shot.
		Assert.Equal(1, click.oneShots);
		Assert.True(Shown("soundOffObj") && !Shown("soundOnObj"));
		Do("click musicOnFunc");
		Assert.False(Find("game_audio").GetComponent<AudioSource>().isPlaying);
		Start(prefs);
		Do("wait 3.6", "click settingFunc");
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.True(Shown("MusicOffObj") && !Shown("MusicOnObj"));
		Assert.False(Find("game_audio").GetComponent<AudioSource>().isPlaying);
		Do("click musicOffFunc");
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.True(Find("game_audio").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void FirstLaunchWritesTheDefaultsAndAnyOtherValueCountsAsOn()
	{
		Start();
		Do("wait 3.1");
		// Firsttime is saved as lowercase "true", while the sound flags use "True".
		Assert.Equal("true", PlayerPrefs.GetString("Firsttime"));
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		// "off" is neither "True" nor "False"; reloading the main menu must turn it back into
		// "True".
		PlayerPrefs.SetString("MusicOn", "off");
		Engine.Load(MainMenu);
		Do("wait 0.1");
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
	}

	[Fact]
	public void InARaceSoundSetsTheListenerVolumeAndMusicStartsOrStopsTheMusic()
	{
		Race(2, 1);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Find("game_music").GetComponent<AudioSource>().isPlaying);
		PlayerPrefs.SetString("SoundOn", "False");
		PlayerPrefs.SetString("MusicOn", "False");
		Engine.Load(GamePlay);
		Do("wait 0.1");
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Find("game_music").GetComponent<AudioSource>().isPlaying);
		// Pausing mutes the listener, as RaceTests checks, and unpausing must leave it at 0 when
		// SoundOn is "False".
		Do("press Escape", "press Escape");
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void EachModeButtonSavesItsModeAndTicksOneBoxAndNextShowsOnlyAfterAChoice()
	{
		Start();
		Do("wait 3.6", "click playfunc");
		Assert.False(Shown("nextBtn"));
		Do("click TiltBtn");
		// The control codes are Tilt 2, Gamepad 3 and Demo 1, the same values Game.Race takes.
		Assert.Equal(2, PlayerPrefs.GetInt("control"));
		Assert.True(Shown("tiltchkd") && !Shown("gmpadChkd") && !Shown("Demochkd") && Shown("nextBtn"));
		Do("click GamepadBtn");
		Assert.Equal(3, PlayerPrefs.GetInt("control"));
		Assert.True(Shown("gmpadChkd") && !Shown("tiltchkd") && !Shown("Demochkd"));
		Do("click NextBtn");
		Assert.True(Shown("levelScreenpanel"));
		Do("click BackFunc", "click DemoBtn");
		Assert.Equal(1, PlayerPrefs.GetInt("control"));
		Assert.True(Shown("Demochkd") && !Shown("gmpadChkd"));
		Do("click NextBtn");
		// With Demo chosen, Next skips level select and goes straight to GamePlay.
		Assert.Equal("GamePlay", Scene);
	}

	[Fact]
	public void LevelOneLoadsGamePlayAsynchronouslyAfterTheLoadingAnimation()
	{
		LevelSelect();
		Assert.True(AdsManager.Instance.bannerShown);
		float start = Find("bike").GetComponent<RectTransform>().localPosition.x;
		// Level 2 is still locked on a fresh file, so clicking it and waiting leaves the scene
		// unchanged.
		Do("click level_2", "wait 1");
		Assert.Equal("ModeMenu", Scene);
		Do("click level_1");
		Assert.Equal(1, PlayerPrefs.GetInt("EnvNumber"));
		Assert.False(AdsManager.Instance.bannerShown);
		Assert.Equal("loadingAnim", Find("loading_Panel").GetComponent<Animation>().playing);
		Do("wait 0.8");
		Assert.Equal(1f, Find("loadingBar").GetComponent<UnityEngine.UI.Image>().fillAmount);
		Do("wait 0.06");
		float fill = Find("loadingBar").GetComponent<UnityEngine.UI.Image>().fillAmount;
		Assert.InRange(fill, 0.05f, 0.95f);
		// The bike's x tracks the bar: for a fill of 0.5 it sits at start + 375, checked to 3
		// decimals.
		Assert.Equal(start + fill * 750, Find("bike").GetComponent<RectTransform>().localPosition.x, 3);
		Do("wait 0.2");
		Assert.Equal("GamePlay", Scene);
	}

	[Fact]
	public void ClearingLevelNOpensLevelNPlusOneAndItsSceneOnTheNextVisit()
	{
		// The array is indexed by level, so index 0 is filler. Levels 1–3 use GamePlay, 4–6
		// snowLevel and 7–9 Forest.
		string[] scenes = { "", "GamePlay", "GamePlay", "GamePlay", "snowLevel", "snowLevel", "snowLevel", "Forest", "Forest", "Forest" };
		for (int level = 1; level <= 8; level++)
		{
			Race(2, level);
			SimpleGUI.isLevelclear = true;
			Do("wait 0.1");
			Assert.Equal("AdScene", Scene);
			// The restart keeps the prefs file, so the unlock written by the clear is read back on
			// the level screen.
			Start(PlayerPrefs.path);
			Do("wait 3.6", "click playfunc", "click TiltBtn", "click NextBtn");
			Assert.True(Shown(level == 1 ? "Level2" : "Level" + (level + 1)));
			// Lock names differ in case: after clearing level 1 or 3 the lock checked is
			// "level2_Lock" or "level4_Lock", otherwise it is "LevelN_Lock".
			Assert.False(Shown((level == 1 || level == 3 ? "level" : "Level") + (level + 1) + "_Lock"));
			// Level9_Lock disappears only after level 8 is cleared, which is the last pass of the
			// loop.
			Assert.Equal(level == 8, !Shown("Level9_Lock"));
			Do("click level_" + (level + 1), "wait 1.5");
			Assert.Equal(scenes[level + 1], Scene);
			Assert.Equal(level + 1, PlayerPrefs.GetInt("EnvNumber"));
		}
	}
}
