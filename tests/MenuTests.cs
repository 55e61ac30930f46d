/*
 * Drives the menu scenes through the Play harness. Each test boots a scene by name, sends clicks
 * or waits a set amount of simulated time, then checks the active scene, what the GUI drew, the
 * shared GameGlobals object and the platform calls written as text to Play.output. A second Boot
 * with false is used to check what survives a restart: after it the tests expect values saved
 * before it.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void BootShowsTheLogoThenTheStartMenuWithGlobalsKept()
	{
		Play.Boot("splash");
		GameGlobals globals = Play.Globals;
		Assert.Equal(GameGlobals.GAME_SCREEN_SIZE_2X, globals.gScreenSize);
		Assert.True(Play.Shows("png/jalderen_splash_4x_new"));
		// The two waits straddle the end of the splash: after 2.5 s the logo is still up and after
		// 3.5 s in total the start menu is active.
		Play.Wait(2.5f);
		Assert.Equal("splash", Play.Scene);
		Play.Wait(1);
		Assert.Equal("StartMenu", Play.Scene);
		// The same GameGlobals instance is still in use after the scene change, and it still holds
		// the starting smash count of 30.
		Assert.Same(globals, Play.Globals);
		Assert.Equal(30, globals.gSmashCount);
		Assert.Empty(PlayerLoop.errors);
	}

	[Fact]
	public void LoaderGoesStraightToTheStartMenu()
	{
		Play.Boot("loader");
		Play.Do("show");
		Assert.Equal("StartMenu", Play.Scene);
	}

	[Fact]
	public void SoundAndMusicTogglesAreSavedAndTheMusicStops()
	{
		Play.Boot("StartMenu");
		AudioSource music = ((GameObject)Play.Globals.jukebox["backmusic"]).audio;
		Assert.True(music.isPlaying);
		Play.Do("click settings");
		// The numbered invisible buttons are told apart by their order: 1 and 2 turn off sound and
		// music and mark them disabled, and 3 shows the credits.
		Play.Do("click invisiblebutton 1");
		Play.Do("click invisiblebutton 2");
		Assert.False(music.isPlaying);
		Assert.True(Play.Shows("disabled"));
		Play.Do("click invisiblebutton 3");
		Assert.True(Play.Shows("developed by"));

		// After the reboot both flags are still off, so the toggles were saved; clicking button 2
		// again restarts the music, so it switches both ways.
		Play.Boot("StartMenu", false);
		Assert.False(Play.Globals.gGameSoundOn);
		Assert.False(Play.Globals.gGameMusicOn);
		Play.Do("click settings");
		Play.Do("click invisiblebutton 2");
		Assert.True(((GameObject)Play.Globals.jukebox["backmusic"]).audio.isPlaying);
	}

	[Fact]
	public void MenuLinksLeaderboardsAndSignInOncePerSession()
	{
		Play.Boot("StartMenu");
		Assert.True(Play.Globals.gIsAuthenticationChecked);
		Assert.True(PlayGameServices.isSignedIn);
		Play.Do("click scores");
		Play.Do("click MORE GAMES");
		Play.Do("click fb_but");
		// Each link is checked by substring because every recorded call is appended to the same
		// output text.
		Assert.Contains("leaderboards shown", Play.output.ToString());
		Assert.Contains("OpenURL market://search?q=pub:jalderengames", Play.output.ToString());
		Assert.Contains("OpenURL http://www.facebook.com/jalderen", Play.output.ToString());
	}

	[Fact]
	public void ForwardWaitsForTheInterstitialThenOpensTeamSelect()
	{
		Play.Boot("StartMenu");
		Assert.True(AdMobAndroid.isInterstitalReady());
		Play.Do("click forward_but");
		Assert.True(Play.Shows("loading..."));
		// Waiting 0.9 s and then 0.2 s more brackets the scene switch at about one second after
		// the click, with the interstitial shown in between.
		Play.Wait(0.9f);
		Assert.Equal("StartMenu", Play.Scene);
		Play.Wait(0.2f);
		Assert.Equal("teamselect", Play.Scene);
		Assert.Contains("interstitial displayed", Play.output.ToString());
		Assert.Equal(0, Play.Globals.gGameType);
	}

	[Fact]
	public void TeamSelectIgnoresADoubleTapAndTheSameTeam()
	{
		Play.Boot("teamselect");
		GameGlobals g = Play.Globals;
		Play.Wait(1);
		// The number picks which of the same-named buttons is clicked. Button 6 gives team id 5
		// and button 14 gives 13. The second click, coming in the same second, is ignored, so the
		// opponent stays at -1.
		Play.Do("click CarterBut16 6");
		Play.Do("click CarterBut16 14");
		Assert.Equal(5, g.gMyTeamId);
		Assert.Equal(-1, g.gOppTeamId);
		Play.Wait(1);
		// After the pause, clicking my own team again still leaves the opponent unset.
		Play.Do("click CarterBut16 6");
		Assert.Equal(-1, g.gOppTeamId);
		Play.Wait(1);
		Play.Do("click CarterBut16 14");
		Assert.Equal(13, g.gOppTeamId);
		Play.Do("click forward_but");
		// Forward opens the cup picker, and prev_button leaves for the start menu.
		Assert.True(Play.Shows("beginners_cup"));
		Play.Do("click prev_button");
		Assert.Equal("StartMenu", Play.Scene);
	}

	[Fact]
	public void TheFantasyCupStaysLockedAndShowsTheStorePrice()
	{
		Play.CupScreen();
		// Only three cup pictures are drawn while the fantasy cup is locked.
		Assert.True(Play.Shows("locked"));
		// the picture over each cup button, in the order that StartMatch's cups 1-3 start
		Assert.Equal(new[] { "beginners_cup", "magneto_cup", "real_cup" }, GUI.lastPass.FindAll(e => e.style == "none").Select(b => GUI.lastPass.Find(t => t.kind == "texture" && t.rect.Equals(b.rect)).texture));
		Assert.True(Play.Shows("$0.99"));
		Play.Do("click $0.99");
		Assert.False(Play.Globals.gIsFantasyCupUnlocked);
		// The click reaches StoreGUI and ends with purchasedStatus 4, and the cup stays locked.
		Assert.Equal(4, Play.Find<StoreGUI>().purchasedStatus);
	}

	[Fact]
	public void SmallScreensLeadBackToTheMenuOrToTeamSelect()
	{
		Play.Boot("help");
		Play.Do("click menu");
		Assert.Equal("StartMenu", Play.Scene);

		Play.Boot("quickmatchfinished");
		Assert.True(Play.Shows("ALGERIA"));
		Play.Do("click continue");
		Assert.Equal("StartMenu", Play.Scene);

		Play.Boot("fullversion");
		Play.Do("click fullversion");
		Assert.Contains("OpenURL http://itunes.apple.com/", Play.output.ToString());
		Play.Do("click quickmatch");
		Assert.Equal("teamselect", Play.Scene);
		Assert.Equal(0, Play.Globals.gGameType);
	}
}
