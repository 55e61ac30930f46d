/*
 * Checks the match scene's rules end to end through Play. The tests place the ball and cars by
 * hand to force goals, bounces and outs, and wait in game seconds. They read the results from
 * GameGlobals, GameLogicControl and the last GUI pass.
 */
using UnityEngine;
using Xunit;

public class MatchTests
{
	[Fact]
	public void ABeginnersCupMatchPlaysToTheResultPanelAndBackToTheMenu()
	{
		Play.StartMatch(1);
		GameGlobals g = Play.Globals;
		GameLogicControl logic = Play.Logic;
		bool sawGoal = false, sawReplay = false, sawHalfEnd = false;
		// Allows up to 600 one-second waits for a full-length match, resuming after each replay
		// pause; the flags record whether the goal, replay and half-time texts were ever shown.
		for (int s = 0; s < 600 && !logic.gMatchFinished; s++) {
			Play.Wait(1);
			sawGoal |= Play.Shows("GOAL");
			sawReplay |= Play.Shows("tab screen to skip replay");
			sawHalfEnd |= Play.Shows("End of 1st Half");
			Play.ResumeIfPaused();
		}
		Assert.True(logic.gMatchFinished);
		Assert.True(sawHalfEnd);
		Assert.True(g.myMatchGoalScore + g.opponentMatchGoalScore > 0);
		Assert.True(sawGoal && sawReplay);
		// One more short wait lets the result panel draw before its text is checked.
		Play.Wait(0.1f);
		Assert.True(Play.Shows("TOTAL SCORE: (AxBxC)"));
		Assert.True(Play.Shows("" + g.gTotalScore));
		Assert.True(g.gCollisionScore > 0);
		Assert.Empty(PlayerLoop.errors);
		Play.Do("click forward_but");
		Assert.Equal("StartMenu", Play.Scene);
	}

	[Theory]
	[InlineData(1, 125, true, "beginners cup")]
	[InlineData(2, 185, true, "magneto cup")]
	[InlineData(3, 185, false, "real cup")]
	[InlineData(4, 245, true, "fantasy cup")]
	public void EachCupStartsTheMatchWithItsRules(int cup, float halfLength, bool ballInFront, string name)
	{
		Play.StartMatch(cup);
		Assert.Equal("hummerfootball003", Play.Scene);
		// Half lengths are 125 for beginners, 185 for magneto and real, and 245 for fantasy; only
		// the real cup drops the ball-in-front aid and its shoot button.
		Assert.Equal(halfLength, Play.Logic.gameRoundInterval);
		Assert.Equal(ballInFront, Play.Globals.gIsToKeepBallInFront);
		Assert.Equal(ballInFront, Play.Shows("but_shoot"));
		Assert.Contains(GUI.lastPass, e => e.text.StartsWith(name + " - crash score"));
	}

	[Fact]
	public void TheScoreIsCrashScoreTimesGoalAndDifficultyCoefficients()
	{
		Play.Boot("hummerfootball003");
		GameGlobals g = Play.Globals;
		g.gMyTeamId = 18;
		g.gOppTeamId = 28;
		g.gCollisionScore = 100;
		g.myMatchGoalScore = 3;
		g.opponentMatchGoalScore = 1;
		Play.Logic.calculateScore();
		// Team 18 beating 28 by 3-1 multiplies the crash score of 100 by 9; the reverse pairing at
		// 1-1 multiplies it by 1.
		Assert.Equal(900, g.gTotalScore);

		g.gMyTeamId = 28;
		g.gOppTeamId = 18;
		g.myMatchGoalScore = 1;
		Play.Logic.calculateScore();
		Assert.Equal(100, g.gTotalScore);
	}

	[Theory]
	[InlineData(1, 4, 1, 1, true)]
	[InlineData(0, 4, 1, 1, false)]
	[InlineData(1, 3, 1, 1, false)]
	[InlineData(1, 4, 2, 1, false)]
	public void GoldenGoalIsPlayedOnlyAfterAKnockoutDraw(int gameType, int day, int mine, int theirs, bool golden)
	{
		Play.Boot("hummerfootball003");
		GameGlobals g = Play.Globals;
		g.gGameType = gameType;
		g.gGameDay = day;
		GameLogicControl logic = Play.Logic;
		// Starting in the second round with a one-unit half makes the second half end within the
		// 4.5 s wait, countdown included.
		logic.gameRound = 2;
		logic.gameRoundInterval = 1;
		Play.Wait(4.5f);
		Assert.True(Play.Shows("End of 2nd Half"));
		g.myMatchGoalScore = mine;
		g.opponentMatchGoalScore = theirs;
		Play.Wait(7);
		// Golden goal follows only in game type 1 on day 4, a knockout day, after a draw; a group
		// day 3, type 0 or a 2-1 result end the match instead.
		Assert.Equal(golden, g.isGoldenGoalPlaying);
		Assert.Equal(!golden, logic.gMatchFinished);
		if (golden) {
			Assert.True(Play.Shows("Golden Goal"));
			Play.Wait(4);
			// x = -53 is past the goal that counts for me, so the golden goal makes it 2-1.
			Play.Body(Play.Ball).position = new Vector3(-53, 0, 0);
			for (int s = 0; s < 40 && logic.gameStatus != GameLogicControl.GAME_FINISHED; s++) {
				Play.Wait(1);
				Play.ResumeIfPaused();
			}
			Assert.Equal(GameLogicControl.GAME_FINISHED, logic.gameStatus);
			Assert.Equal(2, g.myMatchGoalScore);
		}
	}

	[Fact]
	public void AGoalPastKale1CountsAgainstMeAndPastKale2ForMeThenCarsAndBallReset()
	{
		Play.Boot("hummerfootball003");
		GameGlobals g = Play.Globals;
		GameLogicControl logic = Play.Logic;
		Play.Wait(3.2f);
		// x = 52 lies past the goal that counts against me.
		Play.Body(Play.Ball).position = new Vector3(52, 0, 0);
		Play.Wait(0.1f);
		Assert.Equal(1, g.opponentMatchGoalScore);
		Assert.True(logic.isOppTeamScoredGoal);
		Assert.True(Play.Shows("GOAL"));
		// After 3.5 s the kickoff positions are back: ball at the centre, opp1 at x 40 and opp2 at
		// x -15.
		Play.Wait(3.5f);
		Assert.Equal(0, Play.Ball.position.x, 1);
		Assert.Equal(40, logic.opp1.position.x, 1);
		Assert.Equal(-15, logic.opp2.position.x, 1);
		// Waits out the replay pause, while timeScale is 0, for up to 40 s before resuming.
		for (int i = 0; i < 40 && Time.timeScale == 0; i++) Play.Wait(1);
		Play.ResumeIfPaused();
		Play.Wait(2);
		Play.Body(Play.Ball).position = new Vector3(-52, 0, 0);
		Play.Wait(0.1f);
		Assert.Equal(1, g.myMatchGoalScore);
		Assert.True(logic.isMyTeamScoredGoal);
		Assert.Equal(0, g.gSmashBonus);
	}

	[Fact]
	public void TheBallBouncesOffTheLinesIsPushedFromWallsAndCornersAndComesBackAfterThreeSecondsOut()
	{
		Play.Boot("hummerfootball003");
		Rigidbody ball = Play.Body(Play.Ball);
		// Near the z = 30 line and moving outward, the ball must turn back without crossing it.
		ball.position = new Vector3(10, 0, 29);
		ball.velocity = new Vector3(0, 0, 10);
		Play.Wait(0.5f);
		Assert.True(ball.velocity.z < 0 && ball.position.z <= 30, "bounced " + ball.position);

		ball.position = new Vector3(0, 0, -26);
		ball.velocity = Vector3.zero;
		Play.Wait(0.5f);
		Assert.True(ball.velocity.z > 0, "pushed off the wall");

		// Starting at x = -44 and moving at -40, the ball reaches the back of the goal and must
		// rebound before x = -54.
		ball.position = new Vector3(-44, 0, 0);
		ball.velocity = new Vector3(-40, 0, 0);
		Play.Wait(0.5f);
		Assert.True(ball.position.x > -54 && ball.velocity.x > 0, "bounced off the back of the goal " + ball.position);

		ball.position = new Vector3(40, 0, 20);
		ball.velocity = Vector3.zero;
		Play.Wait(0.5f);
		Assert.True(ball.velocity.x < 0, "pushed away from the corners");

		// Putting the ball back outside at z 35 every frame keeps it out; after 200 frames it is
		// expected back at the centre.
		for (int i = 0; i < 200; i++) {
			ball.position = new Vector3(10, 0, 35);
			Host.Frames(1);
		}
		Assert.Equal(0, ball.position.x, 1);
		Assert.Equal(0, ball.position.z, 1);
	}

	[Fact]
	public void TheCameraButtonSwitchesToTheCockpitViewAndBack()
	{
		Play.StartRunning();
		Transform camera = Play.Find<JCarCameraController>().transform;
		Play.Do("click camera_but");
		// The cockpit view puts the camera within 1 unit of my car; the chase view, given 0.5 s to
		// pull back, is more than 5 away.
		Assert.True(Vector3.Distance(camera.position, Play.Logic.myJeep.position) < 1, "cockpit at " + camera.position);
		Play.Do("click camera_but");
		Play.Wait(0.5f);
		Assert.True(Vector3.Distance(camera.position, Play.Logic.myJeep.position) > 5, "chase at " + camera.position);
	}

	[Fact]
	public void EverySingleThrottleTouchSetsTheThrottleOnFramesWithAndWithoutAPhysicsStep()
	{
		Transform slider = Play.StartRunning().GetComponent<JRouteCar>().guiSpeedElement;
		// 7 frames a round against 6 frames for 5 steps, so the touch falls on each frame of the cycle
		for (int i = 0; i < 6; i++) {
			Play.Do("touch 50 " + (100 + 20 * i) + " Moved");
			// The slider's height is the touch y over the 640-pixel screen height, e.g. 140 / 640
			// = 0.21875 at i = 2.
			Assert.Equal((100 + 20 * i) / 640f, slider.position.y, 4);
			Play.Wait(5 / 60f);
		}
	}
}
