using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ChampionshipRulesTests
{
	static GameGlobals Fresh()
	{
		Play.Boot("StartMenu");
		GameGlobals g = Play.Globals;
		g.gGameType = 1;
		g.gMyTeamId = 5;
		return g;
	}

	/// <summary>Plays the day as the result screen and the briefing do: my result, then the next day.</summary>
	static void PlayDay(GameGlobals g, int mine, int theirs)
	{
		g.myMatchGoalScore = mine;
		g.opponentMatchGoalScore = theirs;
		g.calculateALLMatchScores();
		g.gGameDay++;
		// Day 7 is the third-place match, so reaching the final skips it; e.g. winning the semi on
		// day 6 gives 7, then 8.
		if (g.isIamInFinals) g.gGameDay = 8;
	}

	static bool Has(MatchObject[] list, int id)
	{
		return System.Array.Exists(list, m => m.team1.id == id || m.team2.id == id);
	}

	[Fact]
	public void EveryGroupPlaysEachPairingOnceOverThreeDaysTwoMatchesADay()
	{
		GameGlobals g = Fresh();
		// 48 group matches are 8 groups of 4 teams, each with 6 pairings.
		Assert.Equal(48, g.gGroupMatchList.Length);
		for (int group = 1; group <= 8; group++) {
			HashSet<string> pairings = new HashSet<string>();
			for (int day = 1; day <= 3; day++) {
				List<int> playing = new List<int>();
				foreach (MatchObject m in g.gGroupMatchList) {
					if (m.whichGroup != group || m.whichDay != day) continue;
					Assert.Equal(0, m.status);
					Assert.Equal(group, m.team1.group);
					Assert.Equal(group, m.team2.group);
					playing.Add(m.team1.id);
					playing.Add(m.team2.id);
					pairings.Add(System.Math.Min(m.team1.id, m.team2.id) + "-" + System.Math.Max(m.team1.id, m.team2.id));
				}
				// Two matches a day with four distinct teams means no team plays twice on one day.
				Assert.Equal(4, new HashSet<int>(playing).Count);
			}
			Assert.Equal(6, pairings.Count);
		}
	}

	[Fact]
	public void EachDayFindsMyOpponentAndTheTableCountsTheResults()
	{
		GameGlobals g = Fresh();
		HashSet<int> rivals = new HashSet<int>();
		for (int day = 1; day <= 3; day++) {
			int opp = g.findMyOpponentId();
			// Each group-day opponent must come from group 8, team 5's group.
			Assert.Equal(8, g.gTeamList[opp].group);
			Assert.NotEqual(5, opp);
			rivals.Add(opp);
			PlayDay(g, 2, 1);
		}
		Assert.Equal(3, rivals.Count);
		// Three 2-1 wins give 3 × 3 = 9 points, 3 × 2 = 6 goals for and 3 × 1 = 3 against.
		Assert.Equal(9, g.gTeamList[5].pts);
		Assert.Equal(6, g.gTeamList[5].f);
		Assert.Equal(3, g.gTeamList[5].a);
		foreach (TeamObject t in g.gTeamList) {
			// Every team, not just mine, is expected to have three results, scored 3 for a win and
			// 1 for a draw.
			Assert.Equal(3, t.won + t.draw + t.lost);
			Assert.Equal(3 * t.won + t.draw, t.pts);
		}
		Assert.True(Has(g.gRound16MatchList, 5));
		int r16 = g.findMyOpponentId();
		Assert.True(System.Array.Exists(g.gRound16MatchList, m => m.team1.id == 5 && m.team2.id == r16 || m.team2.id == 5 && m.team1.id == r16));
	}

	[Theory]
	// Brasil, England, Spain and Switzerland all on 4 points, goal differences 0, 3, 1 and -4
	[InlineData(new[] { 4, 4, 4, 4 }, new[] { 4, 6, 5, 1 }, new[] { 4, 3, 4, 5 }, 13, 28, 5, 29)]
	// a full tie: England and Spain both on 4 points and +1, England listed (and ranked) first
	[InlineData(new[] { 6, 4, 4, 3 }, new[] { 4, 3, 3, 1 }, new[] { 2, 2, 2, 5 }, 5, 13, 28, 29)]
	// the same full tie, with Spain holding the first place when Switzerland comes on 9 points
	[InlineData(new[] { 0, 4, 4, 9 }, new[] { 1, 3, 3, 6 }, new[] { 6, 2, 2, 1 }, 29, 13, 28, 5)]
	public void TheTopTwoOfEachGroupByPointsThenGoalDifferenceGoThrough(int[] pts, int[] goalsFor, int[] goalsAgainst, int first, int second, int out1, int out2)
	{
		GameGlobals g = Fresh();
		g.gGameDay = 3;
		// Marking every group match played and writing group 8's table by hand lets the call rank
		// the group from the numbers set below.
		for (int i = 0; i < g.gGroupMatchList.Length; i++) g.gGroupMatchList[i].status = 1;
		int[] ids = { 5, 13, 28, 29 };
		for (int k = 0; k < 4; k++) {
			g.gTeamList[ids[k]].pts = pts[k];
			g.gTeamList[ids[k]].f = goalsFor[k];
			g.gTeamList[ids[k]].a = goalsAgainst[k];
		}
		g.calculateALLMatchScores();
		// First row: all four teams are on 4 points, so goal difference ranks 13 (+3) over 28
		// (+1), and 5 (0) and 29 (-4) are left out.
		Assert.True(Has(g.gRound16MatchList, first));
		Assert.True(Has(g.gRound16MatchList, second));
		Assert.False(Has(g.gRound16MatchList, out1));
		Assert.False(Has(g.gRound16MatchList, out2));
		Assert.Equal(out1 == 5 || out2 == 5, g.amIEliminated());
	}

	[Theory]
	[InlineData(0, 2, 1, "3", 20000)]
	[InlineData(0, 0, 1, "You are eliminated", 0)]
	[InlineData(1, 1, 2, "2", 30000)]
	[InlineData(1, 2, 1, "1", 50000)]
	public void TheLastMatchGivesThePlacingAndItsBonus(int semiWin, int mine, int theirs, string place, long bonus)
	{
		GameGlobals g = Fresh();
		// Five 5-0 wins cover the three group days, the round of 16 and the quarter final, which
		// leaves gGameDay at 6 for the semi.
		for (int day = 1; day <= 5; day++) PlayDay(g, 5, 0);
		PlayDay(g, semiWin, 1 - semiWin);
		Assert.Equal(semiWin == 1 ? 8 : 7, g.gGameDay);
		Assert.Equal(semiWin == 1, Has(g.gFinalsMatchList, 5));
		Assert.True(Has(semiWin == 1 ? g.gFinalsMatchList : g.g3rdFinalsMatchList, g.findMyOpponentId()));
		g.myMatchGoalScore = mine;
		g.opponentMatchGoalScore = theirs;
		g.calculateALLMatchScores();
		// Third place pays 20000, second 30000 and first 50000, while losing the third-place match
		// gives the eliminated text and no bonus.
		Assert.Equal(place, g.myTeamRankAsString(g.amIEliminated()));
		Application.LoadLevel("championshipgamefinished");
		// LoadLevel only queues the scene, so frames must run before the finished screen has set
		// gameBonus.
		Host.Frames(2);
		Assert.Equal(bonus, g.gameBonus);
	}
}
