/*
 * Checks the ad, store, saved-count and leaderboard paths, with the platform services reporting
 * their calls through Play.output. House ads come from a local AdServer reached through
 * http_proxy, and the finally block clears the proxy and stops the server even when an assertion
 * fails.
 */
using System;
using Prime31;
using UnityEngine;
using Xunit;

public class ServicesTests
{
	[Fact]
	public void TheSplashShowsTheHouseAdOnceWithItsLinkAndExit()
	{
		AdServer server = new AdServer(0);
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + server.Port);
		try {
			Play.Boot("splash");
			Play.Wait(3.5f);
			Assert.True(Play.Shows("http://www.ads.example/ads/house_ad.png"));
			// Releasing a touch on the ad opens its link, and exit leads to the start menu.
			Play.Do("touch 480 400 Ended");
			Assert.Contains("OpenURL http://www.ads.example/house", Play.output.ToString());
			Play.Do("click exit");
			Assert.Equal("StartMenu", Play.Scene);

			// Booted again without a reset, the splash no longer shows the ad and reaches the menu
			// within the same 3.5 s.
			Play.Boot("splash", false);
			Play.Wait(3.5f);
			Assert.Equal("StartMenu", Play.Scene);

			// in the web player a mouse click on the ad, held for five frames, opens the link once
			Play.Boot("splash");
			Play.Globals.targetPlatform = GameGlobals.WEBPLAYER;
			Play.Wait(3.5f);
			// The click is held for five frames and one more frame follows it. Splitting the
			// output on OpenURL yields one piece more than its occurrences, so a single link gives
			// 2 pieces and a count of 1.
			for (int i = 0; i < 5; i++) { Input.Click(480, 320); Host.Frames(1); }
			Host.Frames(1);
			Assert.Equal(1, Play.output.ToString().Split("OpenURL").Length - 1);
		} finally {
			Environment.SetEnvironmentVariable("http_proxy", null);
			server.Stop();
		}
	}

	[Fact]
	public void ABoughtProductAddsItsCountsAndAConsumableIsConsumedBeforeItIsBoughtAgain()
	{
		// This match starts with the fantasy cup unlocked and gRA saved as 1.
		Play.StartMatch(4);
		GameGlobals g = Play.Globals;
		Assert.True(g.gIsFantasyCupUnlocked);
		Assert.Equal(1, PlayerPrefs.GetInt("gRA", 0));
		Play.Do("click yuvarlakpause");
		Play.Do("click butStore");
		Play.Wait(0.1f);
		// The first direct click ends at status 4 and adds nothing. Each completed Play.Buy of
		// product 1 then adds 30 smashes (30 to 60 to 90), and product 2 adds 20 nitro (20 to 40).
		Play.Do("click but_buy 1");
		Play.Wait(0.1f);
		Assert.Equal(4, Play.Find<StoreGUI>().purchasedStatus);
		Assert.Equal(30, g.gSmashCount);

		Play.Buy("but_buy 1", 0);
		Assert.Equal(60, g.gSmashCount);
		Play.Buy("but_buy 2", 0);
		Assert.Equal(40, g.gNitroCount);
		Play.Buy("but_buy 1", 0);
		Assert.Equal(90, g.gSmashCount);
		// The counts are saved under gSC and are still there after a reboot.
		Assert.Equal(90, PlayerPrefs.GetInt("gSC", 0));
		Play.Boot("StartMenu", false);
		Assert.Equal(90, Play.Globals.gSmashCount);
		Assert.Equal(40, Play.Globals.gNitroCount);
		Assert.True(Play.Globals.gIsFantasyCupUnlocked);
	}

	[Fact]
	public void AnAlreadyOwnedUnlockUnlocksTheFantasyCup()
	{
		Play.CupScreen();
		// After this purchase the picker draws four cup buttons instead of three.
		Play.Buy("but_buy", 7);
		Assert.True(Play.Globals.gIsFantasyCupUnlocked);
		Assert.Equal(4, GUI.lastPass.FindAll(e => e.style == "none").Count);
	}

	[Fact]
	public void TamperedOrMissingSavedCountsResetToThirtyTwentyAndLocked()
	{
		Play.Boot("StartMenu");
		GameGlobals g = Play.Globals;
		// A count saved through saveTotalCashAndPowerAndMagnets is read back. Writing gSC directly
		// is rejected, and every value falls back to 30 smash, 20 nitro and a locked cup.
		g.gSmashCount = 45;
		g.saveTotalCashAndPowerAndMagnets();
		Play.Boot("StartMenu", false);
		Assert.Equal(45, Play.Globals.gSmashCount);

		PlayerPrefs.SetInt("gSC", 99);
		PlayerPrefs.SetInt("gRA", 1);
		Play.Boot("StartMenu", false);
		Assert.Equal(30, Play.Globals.gSmashCount);
		Assert.Equal(20, Play.Globals.gNitroCount);
		Assert.False(Play.Globals.gIsFantasyCupUnlocked);
	}

	[Fact]
	public void HalvesEndWithAnInterstitialAndTheScoreIsSentToTheLeaderboard()
	{
		Play.Boot("hummerfootball003");
		GameLogicControl logic = Play.Logic;
		Assert.True(AdMobAndroid.bannerVisible);
		// A one-second round interval shortens the halves. The first half ends with an
		// interstitial within 6 s, and round 2 is under way by 13 s with a new ad ready. By 21 s
		// the match is over, the banner is hidden and the score is sent.
		logic.gameRoundInterval = 1;
		Play.Wait(6);
		Assert.Contains("interstitial displayed", Play.output.ToString());
		Play.Wait(7);
		Assert.Equal(2, logic.gameRound);
		Assert.True(AdMobAndroid.isInterstitalReady());
		Play.Wait(8);
		Assert.True(logic.gMatchFinished);
		Assert.False(AdMobAndroid.bannerVisible);
		Assert.True(Play.Shows("your score sent ..."));
	}
}
