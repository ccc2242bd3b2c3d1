/*
 * Crashes the rider by putting the car just ahead of it, then follows the revive offer through
 * watchVideoPanel and the stub ad. The stub ad loads at once, runs its adLength of 5 s, and fails
 * offline or reports a skip. Other tests cover the AdScene immersive ad, the Vast3D call and the
 * ad demo scenes' buttons.
 */
using UnityEngine;
using Xunit;
using static Game;

public class ReviveAndAdTests
{
	// Puts a car just ahead of the rider, so the next physics step crashes them; returns where.
	static float Crash(Transform rider)
	{
		// At 1.5 units ahead, the car overlaps the rider within the 0.05 s wait.
		Find("car").transform.position = rider.position + new Vector3(0, 0, 1.5f);
		Do("wait 0.05");
		return rider.position.z;
	}

	[Fact]
	public void ADemoCrashStopsHoMoveShowsTheGlassAndEndsTheGame()
	{
		Race(1, 1);
		Transform bike = Find("player_1").transform;
		float z = Crash(bike);
		Assert.True(Shown("glassEffect") && SimpleGUI.isStop);
		Do("wait 0.4");
		// The demo crash stops hoMove, so z stays put. Game over comes between 0.4 s and 0.5 s
		// after the crash.
		Assert.Equal(z, bike.position.z);
		Assert.False(SimpleGUI.isGameOver);
		Do("wait 0.1");
		Assert.True(SimpleGUI.isGameOver);
		Do("wait 3");
		Assert.Equal("AdScene", Scene);
	}

	[Fact]
	public void TheRewardAdRevivesTheRiderTenAheadOfTheCrash()
	{
		Race(2, 1);
		Do("wait 2");
		float crash = Crash(Rider);
		Assert.True(SimpleGUI.isStop);
		Do("wait 0.9");
		Assert.False(Shown("watchVideoPanel"));
		// The offer appears between 0.9 s and 1.0 s after the crash.
		Do("wait 0.1");
		Assert.True(Shown("watchVideoPanel") && !Shown("gameParentObj") && !Shown("glassEffect"));
		Do("click showAd", "wait 4.9");
		Assert.True(Shown("watchVideoPanel") && !Shown("menu"));
		// The stub ad runs for 5 s, so at 4.9 s the offer is still up, and by 5.05 s the rider is
		// revived.
		Do("wait 0.15");
		Assert.True(Shown("gameParentObj") && Shown("menu") && !Shown("watchVideoPanel") && !SimpleGUI.isStop);
		Assert.Equal("false", PlayerPrefs.GetString("GiveReward"));
		// The rider comes back 10–12 units ahead of the crash point, and 22 s more must not end
		// the ride.
		Assert.InRange(Rider.position.z, crash + 10, crash + 12);
		Do("wait 22");
		Assert.Equal("GamePlay", Scene);
	}

	[Fact]
	public void TheSecondOfferEndsTheGameWhenNoAdStartsWithin22Seconds()
	{
		Race(2, 1);
		Do("wait 2");
		Crash(Rider);
		Do("wait 1.1", "click showAd", "wait 5.2");
		Crash(Rider);
		Do("wait 1.1", "wait 21.8");
		Assert.Equal("GamePlay", Scene);
		// With no ad started, the scene is still GamePlay 22.9 s after the crash and is AdScene by
		// 23.2 s.
		Do("wait 0.3");
		Assert.Equal("AdScene", Scene);
		Assert.True(SimpleGUI.isGameOver);
	}

	[Fact]
	public void TheThirdCrashShowsTheGlassAndEndsTheGame()
	{
		Race(2, 1);
		Do("wait 2");
		for (int offer = 1; offer <= 2; offer++)
		{
			Crash(Rider);
			Do("wait 1.1");
			Assert.True(Shown("watchVideoPanel"));
			Do("click showAd", "wait 5.2");
			Assert.True(Shown("player_2") && !SimpleGUI.isStop);
		}
		// After two rewarded revives, the third crash gets no offer: the glass shows, and game
		// over comes within about 1.1 s.
		Crash(Rider);
		Do("wait 0.9");
		Assert.True(Shown("glassEffect") && !SimpleGUI.isGameOver);
		Do("wait 0.2");
		Assert.True(SimpleGUI.isGameOver && !Shown("watchVideoPanel"));
	}

	[Fact]
	public void AFailedOrSkippedAdOrBackEndsTheGameInAdScene()
	{
		foreach (string way in new[] { "offline", "skip", "back" })
		{
			Race(2, 1);
			Do("wait 2");
			Crash(Rider);
			Do("wait 1.1");
			// Offline makes the stub ad fail as it starts, skip presses the stub's Skip button
			// after a second, and back leaves the offer.
			if (way == "offline") Application.internetReachability = NetworkReachability.NotReachable;
			Do(way == "back" ? "click backBtn" : "click showAd");
			if (way == "skip") Do("wait 1", "click Skip");
			Assert.Equal("AdScene", Scene);
			Assert.True(SimpleGUI.isGameOver);
		}
	}

	[Fact]
	public void AdSceneShowsTheImmersiveAdWithTimeRunning()
	{
		Start();
		// Time.timeScale is zeroed first, so the check for 1 shows that loading AdScene restarts
		// time.
		Time.timeScale = 0;
		Engine.Load(AdScene);
		Do("wait 0.1");
		Assert.Equal(1, ImmersiveAds.ImmersvAdsInstance.shown);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ExperianceAdsCallsTheVast3DAdTwoSecondsAfterItsStart()
	{
		Race(2, 1);
		CallAdManager ads = Find("myObj").GetComponent<CallAdManager>();
		Do("wait 1.85");
		Assert.Equal(0, ads.vast3DCalls);
		Do("wait 0.1");
		// Race has already waited 0.1 s, so the call lands between about 1.95 s and 2.05 s after
		// the scene loads.
		Assert.Equal(1, ads.vast3DCalls);
	}

	[Fact]
	public void ClickManagrsButtonsLoadTheAdScenesByName()
	{
		Start();
		Engine.Load(AdScene);
		Do("click interstitialAD");
		Assert.Equal("InterstitialScene", Scene);
		Assert.Equal("GVR Ad Scene", InterstitialAdData.ReturnScene);
		foreach (string button in new[] { "rewardedVideoFtn", "menuFtn", "restartFtn", "nextFtn", "resumeFtn" })
		{
			Do("click backToCubeDemo");
			Assert.Equal("CubeDemoScene", Scene);
			// Each of the five buttons on the cube demo scene loads RewardDemoScene, and
			// backToCubeDemo returns to the cube demo each time.
			Do("click " + button);
			Assert.Equal("RewardDemoScene", Scene);
		}
		Do("click backToAdScene");
		Assert.Equal("Standard_sample", Scene);
		Do("click backToGVRScene");
		Assert.Equal("GVR Ad Scene", Scene);
	}
}
