/*
 * Rides races set up by Game.Race with a control mode (1 demo, 2 tilt, 3 gamepad), a level and a
 * scene. The tests drive input with tilt, hold, release, axis and press commands. They check the
 * static turn.speed, the positions of Rider (player_2), the car, the camera and the track pieces,
 * which objects are shown, and PlayerPrefs. The scene constants GamePlay, SnowLevel and Forest
 * cover levels 1–3, 4–6 and 7–9.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class RaceTests
{
	[Fact]
	public void TiltRidesToTheLevelsTargetSpeedAndSteersWithinTheLane()
	{
		Race(2, 1);
		Do("wait 5");
		// After 5 s, level 1's tilt speed has settled at 20.05; level 7 in the Forest scene
		// reaches 25.05.
		Assert.Equal(20.05f, turn.speed, 2);
		Assert.True(Rider.position.z > 50);
		Do("tilt 1", "wait 1");
		// One second of full tilt right must put x between 5.001 and 5.201, and tilting left
		// brings it back to between 2 and 2.2.
		Assert.InRange(Rider.position.x, 5.001f, 5.201f);
		Do("tilt -1", "wait 1");
		Assert.InRange(Rider.position.x, 1.999f, 2.2f);
		Race(2, 7, Forest);
		Do("tilt 1", "wait 2");
		// The Forest lane sits further out, so two seconds of tilt end between 12.8 and 13.2.
		Assert.InRange(Rider.position.x, 12.801f, 13.201f);
		Do("wait 5");
		Assert.Equal(25.05f, turn.speed, 2);
	}

	[Fact]
	public void GamepadRidesWhileItsButtonIsHeldAndSteersInvertedOutsideTheDeadZone()
	{
		Race(3, 1);
		Do("wait 1");
		Assert.Equal(0, turn.speed);
		Do("hold joystick button 2", "wait 1");
		// Holding button 2 for one second gives 5, releasing it for one second drops the speed to
		// 4, and holding button 13 for one second gives 9.
		Assert.Equal(5f, turn.speed, 1);
		Do("release joystick button 2", "wait 1");
		Assert.Equal(4f, turn.speed, 1);
		Do("hold joystick button 13", "wait 1");
		Assert.Equal(9f, turn.speed, 1);
		Do("axis X axis 0.29", "wait 0.5");
		// An axis of 0.29 leaves x at 3.5, while 0.5 moves it down to 2.5, so a positive joystick
		// axis steers toward lower x.
		Assert.Equal(3.5f, Rider.position.x, 3);
		Do("axis X axis 0.5", "wait 0.2");
		Assert.Equal(2.5f, Rider.position.x, 1);
		Application.isEditor = true;
		// With isEditor set, UpArrow and Horizontal take over: 0.2 s later the speed is 13.5 and x
		// is 4.5, so Horizontal 1 steers toward higher x.
		Do("release joystick button 13", "hold UpArrow", "axis Horizontal 1", "wait 0.2");
		Assert.Equal(13.5f, turn.speed, 1);
		Assert.Equal(4.5f, Rider.position.x, 1);
	}

	[Fact]
	public void DemoRidesOnHoMoveAndTurnStartsTheMusic()
	{
		Race(1, 1);
		Do("wait 1");
		Assert.False(Shown("player_2"));
		// The hoMove stub moves 20 units a second from Start, so after 1 s player_1's z rounds to
		// 22, while turn.speed stays 0.
		Assert.Equal(22f, Find("player_1").transform.position.z, 0);
		Assert.Equal(0, turn.speed);
		Assert.True(Find("game_audio").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void NothingMovesWhilePausedStoppedOrOver()
	{
		foreach (string stop in new[] { "pause", "stop", "over" })
		{
			Race(2, 1);
			// Tilting before the stop makes any motion visible: if steering or driving still ran,
			// x or z would change during the wait.
			Do("wait 1", "tilt 1");
			if (stop == "pause") Do("press Escape");
			SimpleGUI.isStop = stop == "stop";
			SimpleGUI.isGameOver = stop == "over";
			Vector3 rider = Rider.position, car = Find("car").transform.position;
			Do("wait 1");
			Assert.Equal(rider, Rider.position);
			Assert.Equal(car, Find("car").transform.position);
		}
	}

	[Fact]
	public void TheFinishLineSitsWhereModeAndLevelPutIt()
	{
		// The array is indexed by level, with index 0 unused. Tilt puts the finish line at these z
		// values, while demo always puts it at 1000.
		int[] ahead = { 0, 1000, 1500, 2000, 2500, 2750, 3000, 3500, 4000, 5000 };
		for (int level = 1; level <= 9; level++)
		{
			Race(2, level, level <= 3 ? GamePlay : level <= 6 ? SnowLevel : Forest);
			Assert.Equal(ahead[level], Find("TimeFinishLine").transform.localPosition.z, 0);
			Race(1, level);
			Assert.Equal(1000, Find("TimeFinishLine").transform.localPosition.z, 0);
		}
	}

	[Fact]
	public void AFullTiltRideLeapfrogsTheTrackPassesACarAndClearsTheLevel()
	{
		LevelSelect();
		Do("click level_1", "wait 1.2");
		Assert.Equal("GamePlay", Scene);
		Transform first = Find("firstTrack").transform, second = Find("secondTrack").transform;
		Do("wait 5.5");
		Assert.InRange(Rider.position.z, 63, 124);
		// The pieces are 62.5 long: after 5.5 s, first has jumped ahead of second to 125. Three
		// seconds later, second has jumped to 187.5 = 125 + 62.5.
		Assert.Equal(new[] { 125f, 62.5f }, new[] { first.position.z, second.position.z });
		Assert.Equal(Mathf.Round(Rider.position.z).ToString(), Find("distance").GetComponent<Text>().text);
		Do("wait 1.5");
		// Passing the car spawns one score popup reading +50 and plays one one-shot on the car's
		// AudioSource.
		Assert.Single(Engine.Objects, o => o.name == "scorePop(Clone)");
		Assert.Equal("+50", Engine.Objects.First(o => o.name == "scorePop(Clone)").GetComponent<TextMesh>().text);
		Assert.Equal(1, Find("car").GetComponent<AudioSource>().oneShots);
		Do("wait 3");
		Assert.Equal(187.5f, second.position.z);
		Do("wait 60");
		Assert.Equal("AdScene", Scene);
		// After another 60 s, level 1 is cleared, the scene goes to AdScene and LevelaClear is
		// saved as "True".
		Assert.Equal("True", PlayerPrefs.GetString("LevelaClear"));
	}

	[Fact]
	public void WithoutItsTriggersTheDistanceCheckStillMovesOnePieceASecond()
	{
		Race(2, 1, Forest);
		// With the trigger collider on each piece's first child disabled, the pieces must still
		// leapfrog. The Forest pieces are 82.5 long, so after 7 s they sit at 165 and 82.5.
		Find("firstTrack").transform.GetChild(0).GetComponent<BoxCollider>().enabled = false;
		Find("secondTrack").transform.GetChild(0).GetComponent<BoxCollider>().enabled = false;
		Do("wait 7");
		Assert.InRange(Rider.position.z, 83, 164);
		Assert.Equal(new[] { 165f, 82.5f }, new[] { Find("firstTrack").transform.position.z, Find("secondTrack").transform.position.z });
	}

	[Fact]
	public void TrafficMovesByModeAndSpeedAndStandsStillInDemo()
	{
		Race(2, 1);
		Do("wait 1");
		// The car's z after 1 s depends on the mode: 91.1–91.3 in tilt, 99.4–99.5 in gamepad at
		// speed 0, and 89.4–89.5 once the button is held.
		Assert.InRange(Find("car").transform.position.z, 91.1f, 91.3f);
		Race(3, 1);
		Do("wait 1");
		Assert.InRange(Find("car").transform.position.z, 99.4f, 99.5f);
		Do("hold joystick button 2", "wait 1");
		Assert.InRange(Find("car").transform.position.z, 89.4f, 89.5f);
		Do("wait 4");
		float z = Find("car").transform.position.z;
		Do("wait 0.2");
		// Later, the car closes 3 units in 0.2 s, i.e. 15 units a second relative to the start.
		Assert.Equal(3f, z - Find("car").transform.position.z, 1);
		Race(1, 1);
		Do("wait 1");
		// In demo the car does not move and stays at z 100.
		Assert.Equal(100f, Find("car").transform.position.z);
	}

	[Fact]
	public void TheMenuBikeChainsItsStuntsPlaysItsPassBySoundAndReturnsOnReset()
	{
		Start();
		Do("wait 3.05");
		Animation anim = Find("menuBike").GetComponent<Animation>();
		// Each clip is expected to play for about one second before the next, ending back on
		// stunt1.
		foreach (string clip in new[] { "stunt1", "DriveLeft", "DriveRight", "onewheeling", "stunt2", "stunt1" })
		{
			Assert.Equal(clip, anim.playing);
			Do("wait 1");
		}
		Start();
		Do("wait 3.05");
		Transform bike = Find("menuBike").transform;
		Do("wait 1.2");
		Assert.Equal(1, bike.GetComponent<AudioSource>().oneShots);
		Do("wait 2");
		// Another 2 s after the pass-by sound, the bike's z is between 20 and 40.
		Assert.InRange(bike.position.z, 20, 40);
	}

	[Fact]
	public void SetupFollowsModeLevelJoystickAndInternet()
	{
		Race(2, 5, SnowLevel);
		Assert.True(Shown("player_2") && !Shown("player_1") && Shown("speed_level5") && !Shown("speed_level1"));
		// In tilt mode on snow level 5, the cockpit view and the gvrAd1 ad are shown, and BtoothOn
		// stays hidden without a joystick.
		Assert.True(Shown("gvrAd1") && Shown("cockpitView") && !Shown("BtoothOn"));
		Assert.Equal("snowLevel", PlayerPrefs.GetString("name"));
		Race(1, 1);
		Assert.True(Shown("player_1") && !Shown("player_2") && Shown("myCam") && !Shown("cockpitView") && !Shown("IdleStatePanel"));
		Race(3, 1);
		Assert.True(Shown("BtoothOff") && Shown("BtoothOff2") && !Shown("BtoothOn"));
		// Adding a joystick and going offline before the reload flips the Bluetooth icons to On
		// and hides both gvrAd objects.
		Input.joysticks = new[] { "pad" };
		Application.internetReachability = NetworkReachability.NotReachable;
		Engine.Load(GamePlay);
		Do("wait 0.1");
		Assert.True(Shown("BtoothOn") && Shown("BtoothOn2") && !Shown("BtoothOff") && !Shown("gvrAd1") && !Shown("gvrAd2"));
	}

	[Fact]
	public void HandleSpeedScalesTheReadoutAndTheIntroPanelsGoAfterFiveSeconds()
	{
		Race(3, 1);
		Do("hold joystick button 2", "wait 1");
		// At speed 5 the readout shows "22", and after slowing to 4, speedTxt2 shows "13".
		Assert.Equal("22", Find("speedTxt").GetComponent<Text>().text);
		Do("release joystick button 2", "wait 1");
		Assert.Equal("13", Find("speedTxt2").GetComponent<Text>().text);
		Assert.True(Shown("panel_1"));
		Do("wait 3");
		// panel_1 shows at 2 s and both intro panels are gone by 5 s.
		Assert.False(Shown("panel_1") || Shown("panel_2"));
	}

	[Fact]
	public void EscapePausesWithItsAdsOncePerPauseAndTheButtonsResumeRestartOrLeave()
	{
		Race(2, 1);
		Do("press Escape");
		Assert.True(SimpleGUI.IsPause && Shown("pausePanel") && AdsManager.Instance.bannerShown && AdsManager.Instance.largeNativeShown);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		// Time.timeScale is 0 during this wait, so the intro panels' five-second removal must not
		// fire, and panel_1 is still shown.
		Do("wait 6");
		Assert.True(Shown("panel_1"));
		Do("press Escape");
		Assert.True(!SimpleGUI.IsPause && !Shown("pausePanel") && !AdsManager.Instance.bannerShown);
		Assert.Equal(1, Time.timeScale);
		Do("press Escape", "click ResumeFunc");
		Assert.True(!SimpleGUI.IsPause && !Shown("pausePanel"));
		Assert.Equal(1, Time.timeScale);
		Do("press Escape");
		// Three pauses have opened the pause panel, each adding one full-screen ad, giving 3.
		Assert.Equal(3, AdsManager.Instance.fullScreenAds);
		Do("press Escape", "wait 1", "click Restart_Func");
		Assert.Equal("GamePlay", Scene);
		// Restart reloads GamePlay with the rider back near z 0, even though a second had passed
		// while paused.
		Assert.True(Rider.position.z < 1);
		Do("click MenuFunc");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void GameOverCountsDownAndLoadsAdSceneAfterThreeSeconds()
	{
		Race(2, 1);
		SimpleGUI.isGameOver = true;
		Do("wait 1");
		Assert.True(Shown("gmOvrpanel") && Shown("timerText1") && !Shown("speed_level1"));
		// One second into game over the timer reads about 4, and the scene changes between 2.9 s
		// and 3.1 s.
		Assert.Equal(4f, float.Parse(Find("timerText1").GetComponent<Text>().text), 1);
		Do("wait 1.9");
		Assert.Equal("GamePlay", Scene);
		Do("wait 0.2");
		Assert.Equal("AdScene", Scene);
	}

	[Fact]
	public void ClearingTheDemoShowsTheDemoPanelAndSwitchesToTiltLevelOne()
	{
		Race(1, 3);
		// Demo rides at 20 units a second toward the fixed finish at 1000, so the clear comes
		// about 50 s in, between the checks at 48 s and 52 s.
		Do("wait 48");
		Assert.False(SimpleGUI.isLevelclear);
		Do("wait 4");
		Assert.True(SimpleGUI.isLevelclear && Shown("demoPanel") && !Shown("LvlClearPanel"));
		Assert.Equal(2, PlayerPrefs.GetInt("control"));
		// Clearing the demo saves tilt (2) and level 1, and 2 s later GamePlay reloads.
		Assert.Equal(1, PlayerPrefs.GetInt("EnvNumber"));
		Do("wait 2");
		Assert.Equal("GamePlay", Scene);
	}

	[Fact]
	public void CamerasFollowTheirRidersAndThePropSpins()
	{
		Race(2, 1);
		Do("wait 3");
		Transform chase = Find("chaseCam").transform;
		// The chase camera must stay 5 units from a point 5 above the rider.
		Assert.Equal(5f, Vector3.Distance(chase.position, Rider.position + new Vector3(0, 5, 0)), 3);
		Race(1, 1);
		Do("wait 3");
		Transform cam = Find("myCam").transform, bike = Find("player_1").transform;
		Assert.Equal(5f, cam.position.y, 1);
		Assert.Equal(bike.position.z - 10, cam.position.z, 1);
		Assert.Equal(0f, cam.eulerAngles.y, 1);
		Start();
		Do("wait 7.5");
		// After 7.5 s on the menu, the prop's local x rotation reads 45 degrees.
		Assert.Equal(45f, Find("prop").transform.localEulerAngles.x, 0);
	}
}
