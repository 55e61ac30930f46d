/*
 * Checks driving and the match HUD. Each test boots the match scene through Play and waits 3.2 s
 * to get past the countdown when it needs the cars moving. It then places cars and ball by hand
 * and sends input through Play.Do as clicks, tilt, touches and keys.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class DrivingAndHudTests
{
	[Fact]
	public void CarsParkForTheCountdownThenMyCarSteersByTiltAndReversesFromTheTouchStrip()
	{
		Play.Boot("hummerfootball003");
		Transform mine = Play.Logic.myJeep;
		JRouteCar car = mine.GetComponent<JRouteCar>();
		// 2.5 s is still inside the countdown, so my car sits on its start mark with the motor
		// off.
		Play.Wait(2.5f);
		Assert.Equal(8, mine.position.x, 1);
		Assert.False(car.MotorRunning);
		Play.Body(Play.Ball).position = new Vector3(0, 0, 25);
		Play.Wait(3);
		// My car starts at x = 8, so dropping below 0 means it drove forward.
		Assert.True(mine.position.x < 0, "drove forward " + mine.position);
		Assert.True(car.CurrentGear >= 2, "shifted to " + car.CurrentGear);
		Assert.True(Play.Logic.opp2.position.x > -7, "the computer attacker went for the ball");

		float heading = mine.eulerAngles.y;
		Play.Do("tilt 0.5");
		Play.Wait(0.5f);
		Play.Do("tilt 0");
		// Wraps the heading change into -180..180 before comparing, so a turn from 350 to 10
		// counts as 20 degrees, not 340.
		Assert.True(Mathf.Abs((Mathf.Repeat(mine.eulerAngles.y - heading + 180, 360) - 180)) > 20, "turned from " + heading + " to " + mine.eulerAngles.y);

		// 150 frames of a touch held low on the strip (y 40 of 640) put the car into gear 0 and
		// back it up.
		for (int i = 0; i < 150; i++) Play.Do("touch 50 40 Moved");
		Assert.Equal(0, car.CurrentGear);
		Assert.True(mine.InverseTransformDirection(Play.Body(mine).velocity).z < -1, "backing up");
	}

	[Fact]
	public void AStuckComputerCarEscapesAndAFlippedCarRightsItself()
	{
		Transform mine = Play.StartRunning();
		Transform keeper = Play.Logic.opp3;
		JCarPlayer player = keeper.GetComponent<JCarPlayer>();
		Vector3 spot = new Vector3(-45, 0, 20);
		bool wasStuck = false;
		// Pinning the keeper to one spot with no speed for 360 frames is meant to trip the stuck
		// flag; wasStuck records whether it was set on any frame.
		for (int i = 0; i < 360; i++) {
			keeper.position = spot;
			Play.Body(keeper).velocity = Vector3.zero;
			Host.Frames(1);
			wasStuck |= player.isStuck;
		}
		Assert.True(wasStuck);
		Play.Wait(3.5f);
		Assert.False(player.isStuck);
		Assert.True(Vector3.Distance(keeper.position, spot) > 3, "drove off");

		keeper.rotation = Quaternion.Euler(0, 90, 180);
		// After 2 s the flipped computer car is still upside down; by 3 s it has righted itself.
		Play.Wait(2);
		Assert.True(keeper.up.y < 0);
		Play.Wait(1);
		Assert.True(keeper.up.y > 0.9f);

		mine.rotation = Quaternion.Euler(0, 270, 180);
		Play.Wait(3);
		Assert.True(mine.up.y < 0);
		// My own car stays upside down after 3 s, and the r key rights it within that one command.
		Play.Do("key r");
		Assert.True(mine.up.y > 0.9f);
	}

	[Fact]
	public void ShootingSendsTheHeldBallAway()
	{
		Play.Boot("hummerfootball003");
		Play.Globals.gIsToKeepBallInFront = true;
		Play.Wait(3.2f);
		Transform mine = Play.Logic.myJeep;
		Play.Body(Play.Ball).position = mine.position + mine.forward * 2.3f;
		Play.Wait(0.2f);
		Assert.True(mine.GetComponent<JCarBallFrontKeeper>().isBallMine);
		Play.Do("click but_shoot");
		Play.Wait(0.5f);
		Assert.True(Vector3.Distance(Play.Ball.position, mine.position) > 8, "shot " + Play.Ball.position + " car " + mine.position);
	}

	[Fact]
	public void KicksAndFrontHitsAddCrashScoreWithPopUps()
	{
		Play.Boot("hummerfootball003");
		GameGlobals g = Play.Globals;
		g.gIsToKeepBallInFront = true;
		Play.Wait(3.2f);
		Transform mine = Play.Logic.myJeep, opp = Play.Logic.opp3;
		Play.Body(Play.Ball).position = new Vector3(0, 0, 25);
		opp.position = mine.position + mine.forward * 3.2f;
		Play.Do("click but_shoot");
		// A kick into a car 3.2 units ahead adds at least 510 crash points, and a pop-up shows "+"
		// followed by the crash score.
		Assert.True(g.gCollisionScore >= 510, "kick scored " + g.gCollisionScore);
		Assert.Contains(GUI.lastPass, e => e.text == "+" + g.gCollisionScore);

		Play.Wait(2);
		long before = g.gCollisionScore;
		opp.position = mine.position + mine.forward * 3.5f;
		Play.Body(opp).velocity = Vector3.zero;
		// My car runs into the stopped opponent at 10 units/s, which must add at least 8100 within
		// 0.1 s.
		Play.Body(mine).velocity = mine.forward * 10;
		Play.Wait(0.1f);
		Assert.True(g.gCollisionScore - before >= 8100, "front hit scored " + (g.gCollisionScore - before));
	}

	[Fact]
	public void FantasyCupSmashAndNitroSpendSavedCountsThenOpenTheStore()
	{
		// The banner is hidden before the match, so resuming from the pause below must not bring
		// it back.
		AdMobAndroid.hideBanner(true);
		Play.StartMatch(4);
		GameGlobals g = Play.Globals;
		Play.Do("click yuvarlakpause");
		Play.Do("click quickmatch");
		Assert.False(AdMobAndroid.bannerVisible);
		Play.Do("click but_smash");
		// One smash lowers the count to 29 and writes it to the gSC setting straight away.
		Assert.Equal(29, g.gSmashCount);
		Assert.Equal(29, PlayerPrefs.GetInt("gSC", 0));
		Play.Do("click but_nitro");
		Assert.Equal(19, g.gNitroCount);
		JCarBallFrontKeeper keeper = Play.Logic.myJeep.GetComponent<JCarBallFrontKeeper>();
		Assert.True(keeper.isNitro);
		Assert.Equal(900, Play.Logic.myJeep.GetComponent<JCar>().torque);
		// Nitro lasts between 14 and 15.5 seconds, with torque at 900 while it runs.
		Play.Wait(14);
		Assert.True(keeper.isNitro);
		Play.Wait(1.5f);
		Assert.False(keeper.isNitro);

		g.gSmashCount = 0;
		// One frame lets the HUD show the disabled smash button once the count is 0; tapping it
		// pauses the game and opens the store, whose next pass lists the smash pack.
		Play.Wait(0.1f);
		Play.Do("click butSmashDisabled");
		Assert.True(g.gGamePaused);
		Assert.True(Play.Find<StoreGUI>().isStoreDialogOpen);
		Play.Wait(0.1f);
		Assert.True(Play.Shows("SMASH x 30"));
	}

	[Fact]
	public void PauseHidesTheBannerAndOffersResumeSettingsInfoAndExit()
	{
		Play.StartRunning();
		Assert.True(AdMobAndroid.bannerVisible);
		Play.Do("click yuvarlakpause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Shows("RESUME ?"));
		Assert.False(AdMobAndroid.bannerVisible);
		Play.Do("click quickmatch");
		Assert.Equal(1, Time.timeScale);
		Assert.True(AdMobAndroid.bannerVisible);

		Play.Do("click yuvarlakpause");
		Play.Do("click settings");
		// Settings button 1 turns the sound off, and button 3 shows the credits text.
		Play.Do("click invisiblebutton 1");
		Assert.False(Play.Globals.gGameSoundOn);
		Play.Do("click invisiblebutton 3");
		Assert.True(Play.Shows("developed by"));
		Play.Do("click exit");
		Assert.Equal("StartMenu", Play.Scene);
	}
}
