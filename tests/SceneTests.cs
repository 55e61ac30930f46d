/*
 * Plays match scenes and checks how gameplay components react to the play. Tests move bodies by
 * setting their positions directly, then wait simulated time so the update loops respond. Results
 * are read from public fields of the components found with Play.Find.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
	[Fact]
	public void AGoalIsReplayedOnTheCopiesAndButtonsReplayItFromFourCameraSpots()
	{
		Play.Boot("hummerfootball003");
		// The first wait lets the match get under way. Moving the ball to x -52 scores, and the
		// replay starts within 3.5 s.
		Play.Wait(3.2f);
		GameReplayController replay = Play.Find<GameReplayController>();
		Play.Body(Play.Ball).position = new Vector3(-52, 0, 0);
		Play.Wait(3.5f);
		Assert.Equal(GameReplayController.REPLAY_STATUS_PREVIOUSREPLAY, replay.previousReplayStatus);
		// During the replay, time is frozen and the replay camera replaces the main one. The
		// copies in allTargetTransforms are shown and their sources hidden, and the ball shadow
		// follows the ball's copy at index 0.
		Assert.Equal(0, Time.timeScale);
		Assert.True(replay.replayCam.enabled && !replay.mainCam.enabled);
		Assert.True(replay.allTargetTransforms[1].renderer.enabled && !replay.allSourceTransforms[1].renderer.enabled);
		Assert.Same(replay.allTargetTransforms[0], replay.jBallShadow.whichObject);
		Assert.True(Play.Shows("tab screen to skip replay"));

		// A touch skips the replay. The status returns to DONT, and the main camera and the real
		// ball's shadow come back. The game then stays paused until forward is clicked.
		Play.Do("touch 400 300 Began");
		Assert.Equal(GameReplayController.REPLAY_STATUS_DONT, replay.previousReplayStatus);
		Assert.True(replay.mainCam.enabled);
		Assert.Same(replay.allSourceTransforms[0], replay.jBallShadow.whichObject);
		Assert.True(Play.Shows("GAME PAUSED"));
		Play.Do("click forward_but");

		// Button 3 puts the replay camera at myReplayCameraPos3, and the replay ends by itself
		// within 12 s.
		Play.Do("press replayBut3");
		Assert.Equal(GameReplayController.REPLAY_STATUS_PREVIOUSREPLAY, replay.previousReplayStatus);
		Assert.Equal(replay.myReplayCameraPos3.position.x, replay.replayCam.transform.position.x);
		Play.Wait(12);
		Assert.Equal(GameReplayController.REPLAY_STATUS_DONT, replay.previousReplayStatus);
	}

	[Fact]
	public void CamerasGaugesMetersRotatorsTexturesAndSoundFollowThePlay()
	{
		Play.StartMatch(1);
		Transform mine = Play.Logic.myJeep;
		JCar car = mine.GetComponent<JCar>();
		// Tilting while the car drives for 3 s gives the cameras, gauges and rotators time to
		// move.
		Play.Do("tilt 0.4");
		Play.Wait(3);

		Transform chase = Play.Find<JCarCameraController>().transform;
		// The chase camera sits 5 units up and 6 to 14 units back horizontally. The back camera
		// sits exactly two units behind the car along its forward axis.
		Assert.Equal(5, chase.position.y, 0);
		Vector3 flat = chase.position - mine.position;
		flat.y = 0;
		Assert.InRange(flat.magnitude, 6, 14);
		Transform back = Play.Find<JBackCameraController>().transform;
		Assert.True(Vector3.Distance(back.position, mine.position - mine.forward * 2) < 0.01f);
		Assert.InRange(Play.Find<CameraForwardRotater>().transform.localRotation.eulerAngles.z, 325, 340);

		// The speed needle's y angle is the current speed times 1.2, compared to whole degrees.
		// For example, a speed of 50 gives 60 degrees.
		Assert.Equal(car.CurrentSpeed * 1.2f, Play.Find<JDisplaySpeed>().transform.localRotation.eulerAngles.y, 0);
		Assert.True(car.TotalDistance > 10);
		Assert.True(Play.Find<JDisplayRPM>().transform.localRotation.eulerAngles.y > 10);
		Assert.True(Play.Shows("speedometer_needle") && Play.Shows("rotationmeter_needle"));
		// A range of 1 to 359 rules out angles near zero, so both objects have actually turned.
		Assert.InRange(Play.Find<ObjectRotator>().transform.eulerAngles.y, 1, 359);
		Assert.InRange(Play.Find<RotateObject>().transform.eulerAngles.y, 1, 359);

		Material[] mineMaterials = mine.Find("CarBody").GetComponent<MeshRenderer>().materials;
		// The flag textures end in 6 and 14, the same numbers as the team buttons clicked in team
		// select. My car carries its flag in material slot 4 and opp2 carries its flag in slot 0.
		Assert.Equal("monster-truck/flag_textures/cartext_6", mineMaterials[4].mainTexture.name);
		Assert.Equal("monster-truck/flag_textures/cartext_14", Play.Logic.opp2.Find("CarBody").GetComponent<MeshRenderer>().materials[0].mainTexture.name);

		AudioSource crowd = Play.Find<GameAudienceONOFFScript>().audio;
		AudioSource music = ((GameObject)Play.Globals.jukebox["backmusic"]).audio;
		Assert.True(crowd.isPlaying && music.isPlaying);
		// Sound is turned off through setSoundPref, but music only through its flag. A tenth of a
		// second is enough for both the crowd and the music to stop.
		Play.Globals.setSoundPref(false);
		Play.Globals.gGameMusicOn = false;
		Play.Wait(0.1f);
		Assert.False(crowd.isPlaying || music.isPlaying);
	}

	[Fact]
	public void CarsAreRankedByTheRouteTargetsTheyPass()
	{
		Play.Boot("hummerfootball003");
		Transform mine = Play.Logic.myJeep;
		// At (30, 0, 14) my car has reached targetIndex 1 and ranks first. The targetDistance of
		// opp1 equals its distance to (30, 0, 15), checked to one decimal place.
		mine.position = new Vector3(30, 0, 14);
		Play.Wait(0.1f);
		JCar car = mine.GetComponent<JCar>();
		Assert.Equal(1, car.targetIndex);
		Assert.Equal(1, car.rank);
		JCar mate = Play.Logic.opp1.GetComponent<JCar>();
		Assert.Equal(Vector3.Distance(mate.transform.position, new Vector3(30, 0, 15)), mate.targetDistance, 1);
		Assert.InRange(mate.rank, 2, 4);
	}

	[Fact]
	public void ABodyEnteringATeleportMovesToItsDestination()
	{
		Play.Boot("hummerfootball003");
		Transform keeper = Play.Logic.opp3;
		// A body placed at x -60 enters a teleport and is moved to the origin in x and z within
		// 0.1 s.
		keeper.position = new Vector3(-60, 0, 0);
		Play.Wait(0.1f);
		Assert.Equal(0, keeper.position.x, 0);
		Assert.Equal(0, keeper.position.z, 0);
	}
}
