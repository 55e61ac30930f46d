/*
 * Plays a championship through the menus and the match scene as a player would. StartChampionship
 * picks Brasil on the team screen and reaches the briefing. PlayMatch starts the briefing's match
 * with one-second halves, sets the score once the second half begins, and taps through to the
 * result screen.
 */
using UnityEngine;
using Xunit;

public class ChampionshipTests
{
	/// <summary>Plays the briefing's match with short halves, ending it mine to theirs.</summary>
	static void PlayMatch(int mine, int theirs)
	{
		Play.Do("click playmatchspacebar");
		Assert.Equal("hummerfootball003", Play.Scene);
		GameLogicControl logic = Play.Logic;
		GameGlobals g = Play.Globals;
		logic.gameRoundInterval = 1;
		bool scoresSet = false;
		// The loop is capped at 120 waits, so a match that never ends fails the assert below
		// instead of hanging.
		for (int s = 0; s < 120 && !logic.gMatchFinished; s++) {
			Play.Wait(1);
			Play.ResumeIfPaused();
			// The score is set only once, when the second half starts, so the match ends with it
			// unless a golden goal follows.
			if (!scoresSet && logic.gameRound == 2) {
				g.myMatchGoalScore = mine;
				g.opponentMatchGoalScore = theirs;
				scoresSet = true;
			}
			// During golden goal the ball is put at x = -52, past the goal that counts for me, so
			// a drawn knockout match ends one goal up for me.
			if (g.isGoldenGoalPlaying && logic.gameStatus == GameLogicControl.GAME_RUNNING && !logic.isGoalScored)
				Play.Body(Play.Ball).position = new Vector3(-52, 0, 0);
		}
		Assert.True(logic.gMatchFinished);
		Play.Do("click forward_but");
		Assert.Equal("champmatchfinished", Play.Scene);
	}

	static GameGlobals StartChampionship()
	{
		Play.Boot("StartMenu");
		Play.Do("click CHAMPIONSHIP");
		Play.Wait(2);
		Assert.Equal("teamselect", Play.Scene);
		Assert.Equal(1, Play.Globals.gGameType);
		Play.Wait(1);
		Play.Do("click CarterBut16 6");
		Play.Do("click forward_but");
		Assert.Equal("briefing", Play.Scene);
		return Play.Globals;
	}

	[Fact]
	public void AChampionshipRunsFromTheMenuThroughGroupsAndKnockoutsToTheFinalScreen()
	{
		GameGlobals g = StartChampionship();
		Assert.True(Play.Shows("Day") && Play.Shows("1"));
		for (int day = 1; day <= 3; day++) {
			Assert.Equal(day, g.gGameDay);
			PlayMatch(2, 0);
			Assert.True(Play.Shows("10000"));
			Play.Do("click table");
			Assert.True(Play.Shows("GROUP H"));
			// The table is expected to show one "-" for each played match in the group, two a day,
			// so 6 after day 3.
			Assert.Equal(day * 2, GUI.lastPass.FindAll(e => e.text == "-").Count);
			Play.Do("click back");
			Play.Do("click continue");
		}
		Assert.Equal("groupsfinishedtable", Play.Scene);
		Assert.True(Play.Shows("BRASIL"));
		Assert.False(Play.Shows("eliminated"));
		Play.Do("click continue");
		Assert.Equal("briefing", Play.Scene);
		Assert.True(Play.Shows("Round of"));

		PlayMatch(1, 1);
		// The 1-1 round of 16 went to golden goal, and the ball push in PlayMatch made my score 2.
		Assert.Equal(2, g.myMatchGoalScore);
		Play.Do("click continue");
		Assert.True(Play.Shows("Quarter Finals"));
		Play.Do("click table");
		Assert.Equal("finals_table", Play.Scene);
		Assert.True(Play.Shows("finalstable10yellow"));
		Play.Do("click back");
		PlayMatch(3, 1);
		Play.Do("click continue");
		Assert.True(Play.Shows("Semi Finals"));
		PlayMatch(3, 1);
		Play.Do("click continue");
		Assert.True(Play.Shows("Finals"));
		Assert.Equal(8, g.gGameDay);
		// The total must rise by more than the 50000 bonus, so the final's match score is added as
		// well.
		long beforeFinal = g.myTotalScore;
		PlayMatch(2, 1);
		Play.Do("click continue");
		Assert.Equal("championshipgamefinished", Play.Scene);
		Assert.True(Play.Shows("first_place"));
		Assert.Equal(50000, g.gameBonus);
		Assert.True(g.myTotalScore > beforeFinal + 50000);
		Assert.True(Play.Shows("your score sent ..."));
		Play.Do("click continue");
		Assert.Equal("StartMenu", Play.Scene);
		// Back at the menu, the championship is reset to day 1.
		Assert.Equal(1, g.gGameDay);
		Assert.Empty(PlayerLoop.errors);
	}

	[Fact]
	public void AChampionshipMatchKeepsTheBallInFrontAndCountsPossession()
	{
		GameGlobals g = StartChampionship();
		Play.Do("click playmatchspacebar");
		Play.Wait(5);
		Assert.True(Play.Shows("but_shoot"));
		// Waits up to 60 s for my possession count to start, resuming after any replay pause.
		for (int s = 0; s < 60 && g.myMatchPosessionScore == 0; s++) {
			Play.Wait(1);
			Play.ResumeIfPaused();
		}
		Assert.True(g.myMatchPosessionScore > 0);
	}

	[Fact]
	public void LosingEveryGroupMatchEliminatesAndGoesBackToTheMenu()
	{
		GameGlobals g = StartChampionship();
		for (int day = 1; day <= 3; day++) {
			PlayMatch(0, 3);
			Play.Do("click continue");
		}
		Assert.Equal("groupsfinishedtable", Play.Scene);
		Assert.True(Play.Shows("eliminated"));
		Play.Do("click continue");
		Assert.Equal("StartMenu", Play.Scene);
		// Elimination clears the continue flag and the round of 16 list.
		Assert.False(g.gChampGameContinue);
		Assert.Null(g.gRound16MatchList);
	}
}
