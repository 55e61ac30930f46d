/*
 * Builds the whole match scene in code and wires its components together. Point makes empty
 * positioned objects that serve as markers, and Mesh, Body and Clip supply blank renderers, car
 * bodies and sounds. Build runs in a fixed order. The ball's Rigidbody comes first because every
 * car component needs it. MakeCar then creates the four cars before they are linked as teammates
 * and opponents. After that come the cameras, HUD, replay copies, gauges, ambience, route targets
 * and teleports. Several arrays pair their entries by index, so their orders must stay in step.
 */
using UnityEngine;

/// <summary>
/// hummerfootball003, the match: a 100 x 60 field along x with the ball at its centre. kale1, at
/// +x, is my team's goal; my cars attack kale2 at -x.
/// </summary>
public static class MatchScene
{
	/// <summary>
	/// Every marker the components read (goal points, corners, start spots, camera spots) is an
	/// empty GameObject made here. Each call creates a new object, so two components given the same
	/// coordinates still get separate transforms; for example, each car gets its own ortaNokta at
	/// the origin.
	/// </summary>
	static Transform Point(string name, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go.transform;
	}

	static AudioClip Clip(string name)
	{
		// The clip carries only a name; no sample data is set here.
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Adds a MeshRenderer and gives each material index i a new Material named after the object
	/// and the index. For example, Mesh(body, 5) on "CarBody" names them CarBody_material0 to
	/// CarBody_material4.
	/// </summary>
	static MeshRenderer Mesh(GameObject go, int materials)
	{
		MeshRenderer mesh = go.AddComponent<MeshRenderer>();
		mesh.materials = new Material[materials];
		for (int i = 0; i < materials; i++) mesh.materials[i] = new Material { name = go.name + "_material" + i };
		return mesh;
	}

	/// <summary>A car body: its own renderer and a CarBody child with five materials.</summary>
	static GameObject Body(string name, Vector3 position, float heading)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		// The heading is a turn about y only. Euler(0, -90, 0) turns the forward axis (0,0,1) to
		// (-1,0,0), so a heading of -90 faces -x and 90 faces +x.
		go.transform.rotation = Quaternion.Euler(0, heading, 0);
		Mesh(go, 1);
		GameObject body = new GameObject("CarBody");
		body.transform.parent = go.transform;
		Mesh(body, 5);
		return go;
	}

	/// <summary>
	/// Keeps the GameObject with the two components that Build still has to wire after all four
	/// cars exist: teammate and opponent links, the HUD, gauges and the rank calculator.
	/// </summary>
	class Car
	{
		public GameObject go;
		public JRouteCar route;
		public JCarPlayer player;
	}

	/// <summary>
	/// mine marks the single human-driven car, position becomes myGamePosition (1 or 2), and x is
	/// the start x on the centre line.
	/// </summary>
	static Car MakeCar(string name, bool myTeam, bool mine, int position, Rigidbody ball, float x)
	{
		// Every team-relative x below is multiplied by side, so the opponents get the mirror image
		// of my team's markers. With side -1, myKale is at -51 (kale2) instead of +51 (kale1).
		float side = myTeam ? 1 : -1;
		Car car = new Car();
		// My team faces -x toward kale2, which it attacks; opponents face +x.
		car.go = Body(name, new Vector3(x, 0, 0), myTeam ? -90 : 90);
		Rigidbody body = car.go.AddComponent<Rigidbody>();
		body.mass = 1500;
		body.drag = 0.2f;
		body.angularDrag = 2;
		car.go.AddComponent<SphereCollider>().radius = 1.5f;
		car.route = car.go.AddComponent<JRouteCar>();
		car.route.lowSpeedSteerAngle = 40;
		car.route.highSpeedSteerAngle = 20;
		car.route.highSpeed = 100;
		// The same mine flag is written to the route, player and flag components so that they
		// agree on which car is the human one.
		car.route.isMyCar = mine;
		car.player = car.go.AddComponent<JCarPlayer>();
		car.player.ball = ball;
		car.player.isMyCar = mine;
		car.player.isMyTeam = myTeam;
		car.player.myGamePosition = position;
		// At 51 * side these points share x with rules.kale1 (+51) and rules.kale2 (-51) in Build.
		car.player.myKale = Point(name + "_myKale", 51 * side, 0, 0);
		car.player.opponentKale = Point(name + "_opponentKale", -51 * side, 0, 0);
		car.player.ortaNokta = Point(name + "_ortaNokta", 0, 0, 0);
		// The two corner points sit one unit nearer the centre than the goal point, at z = -6 and
		// +6. This is the same z span as the goal-mouth points kale1_kenarz1/2 and
		// kale2_kenarz1/2.
		car.player.myKaleKorner1 = Point(name + "_korner1", 50 * side, 0, -6);
		car.player.myKaleKorner2 = Point(name + "_korner2", 50 * side, 0, 6);
		JCarBallFrontKeeper keeper = car.go.AddComponent<JCarBallFrontKeeper>();
		keeper.ball = ball;
		keeper.isMyTeam = myTeam;
		JFlipBackAndStartPosControl flip = car.go.AddComponent<JFlipBackAndStartPosControl>();
		// Automatic flipping is switched on for every car except the human one.
		flip.autoFlip = !mine;
		flip.amIOpponent = !myTeam;
		// Start spots lie on the team's own half. For my team they are at x = 40, 15 and 8, and
		// for opponents at -40, -15 and -8. The cars' start x values (40, 8, -40, -8) match the
		// keeper and attack-eat spots.
		flip.startGoalKeeper = Point(name + "_startGoalKeeper", 40 * side, 0, 0);
		flip.startAttackGoal = Point(name + "_startAttackGoal", 15 * side, 0, 0);
		flip.startAttackEat = Point(name + "_startAttackEat", 8 * side, 0, 0);
		JCarFlagScript flag = car.go.AddComponent<JCarFlagScript>();
		flag.isMyCar = mine;
		flag.soundColl = Clip("coll");
		flag.vechileImpact1 = Clip("impact1");
		flag.vechileImpact2 = Clip("impact2");
		flag.vechileImpact3 = Clip("impact3");
		flag.vechileImpact4 = Clip("impact4");
		flag.kickImpact1 = Clip("kick1");
		flag.kickImpact2 = Clip("kick2");
		flag.kickImpact3 = Clip("kick3");
		flag.kickImpact4 = Clip("kick4");
		flag.electrikShock = Clip("shock");
		JMaterialChangerScript materials = car.go.AddComponent<JMaterialChangerScript>();
		// GetComponent returns the first MeshRenderer on car.go itself, which is the one-material
		// renderer from Body, not the five-material one on the CarBody child.
		materials.mesh = car.go.GetComponent<MeshRenderer>();
		materials.normalMaterial = new Material { name = "normal" };
		materials.burnMaterial = new Material { name = "burn" };
		return car;
	}

	/// <summary>
	/// Links one shadow object to a live car and to that car's replay copy. It returns the shadow's
	/// transform for the replay controller's jeepShadows list.
	/// </summary>
	static Transform Shadow(Transform target, Transform replay)
	{
		JJeepShadow shadow = new GameObject(target.name + "_shadow").AddComponent<JJeepShadow>();
		shadow.targetObject = target;
		shadow.targetObjectReplay = replay;
		return shadow.transform;
	}

	/// <summary>
	/// The skin passed in is the one given to the HUD, score overlay and both meter HUDs.
	/// </summary>
	public static void Build(GUISkin skin)
	{
		// the ball, with its mesh as the first child as GameReplayController expects
		GameObject ballObject = new GameObject("ball");
		Rigidbody ball = ballObject.AddComponent<Rigidbody>();
		ball.mass = 0.5f;
		ball.drag = 2;
		ballObject.AddComponent<SphereCollider>().radius = 0.6f;
		Mesh(new GameObject("ballMesh"), 1).transform.parent = ballObject.transform;
		ballObject.AddComponent<JBallInitScript>();

		GameObject cameraObject = new GameObject("MainCamera");
		Camera mainCam = cameraObject.AddComponent<Camera>();

		// The goal and out-of-field rules sit on the ball object and also get the main camera's
		// transform.
		JBallControlOutsideAndGoal rules = ballObject.AddComponent<JBallControlOutsideAndGoal>();
		rules.ball = ball;
		rules.cam = cameraObject.transform;
		rules.kenarx1 = Point("kenarx1", 50, 0, 0);
		rules.kenarx2 = Point("kenarx2", -50, 0, 0);
		rules.kenarz1 = Point("kenarz1", 0, 0, 30);
		rules.kenarz2 = Point("kenarz2", 0, 0, -30);
		// kale1's mouth spans z = -6 to 6 on the x = 50 line. kale1_kenarx1 at 54 lies four units
		// behind that line, and kale2 mirrors all three at negative x.
		rules.kale1_kenarz1 = Point("kale1_kenarz1", 50, 0, -6);
		rules.kale1_kenarz2 = Point("kale1_kenarz2", 50, 0, 6);
		rules.kale1_kenarx1 = Point("kale1_kenarx1", 54, 0, 0);
		rules.kale2_kenarz1 = Point("kale2_kenarz1", -50, 0, -6);
		rules.kale2_kenarz2 = Point("kale2_kenarz2", -50, 0, 6);
		rules.kale2_kenarx1 = Point("kale2_kenarx1", -54, 0, 0);
		rules.kale1 = Point("kale1", 51, 0, 0);
		rules.kale2 = Point("kale2", -51, 0, 0);
		rules.audioGoal = Clip("goal");
		rules.audioGoal2 = Clip("goal2");
		JBallKenarForce walls = ballObject.AddComponent<JBallKenarForce>();
		walls.ball = ball;
		// These reuse the rules' side-line transforms rather than new points: kenar1 is the z =
		// -30 line and kenar2 the z = +30 line.
		walls.kenar1 = rules.kenarz2;
		walls.kenar2 = rules.kenarz1;
		JBallCornerForce corners = ballObject.AddComponent<JBallCornerForce>();
		corners.ball = ball;
		// The four corners of the 100 x 60 field, at x = ±50 and z = ±30.
		corners.korners = new[] { Point("korner1", 50, 0, 30), Point("korner2", 50, 0, -30), Point("korner3", -50, 0, 30), Point("korner4", -50, 0, -30) };

		// Position 1 starts 8 units from the centre and position 2 starts 40 units out on its own
		// half, so mine starts at x = 8 and opp2 at x = -40.
		Car mine = MakeCar("myjeep", true, true, 1, ball, 8);
		Car mate = MakeCar("myteamjeep", true, false, 2, ball, 40);
		Car opp1 = MakeCar("opponentjeep1", false, false, 1, ball, -8);
		Car opp2 = MakeCar("opponentjeep2", false, false, 2, ball, -40);
		// The teammate links are set in both directions for each pair. Each team then gets the
		// other team's two players as opponentPlayer1 and opponentPlayer2.
		mine.player.myTeamPlayer = mate.player;
		mate.player.myTeamPlayer = mine.player;
		opp1.player.myTeamPlayer = opp2.player;
		opp2.player.myTeamPlayer = opp1.player;
		foreach (Car c in new[] { mine, mate }) {
			c.player.opponentPlayer1 = opp1.player;
			c.player.opponentPlayer2 = opp2.player;
		}
		foreach (Car c in new[] { opp1, opp2 }) {
			c.player.opponentPlayer1 = mine.player;
			c.player.opponentPlayer2 = mate.player;
		}

		// The three other cars go to opp1 to opp3 in the order teammate, opponent 1, opponent 2,
		// so opp1 here holds my teammate's car.
		GameLogicControl logic = new GameObject("GameLogicControl").AddComponent<GameLogicControl>();
		logic.myJeep = mine.go.transform;
		logic.opp1 = mate.go.transform;
		logic.opp2 = opp1.go.transform;
		logic.opp3 = opp2.go.transform;

		// The chase controller sits on the main camera object and follows the human car.
		// CameraRoll is parented under the camera, while the back camera is a separate, unparented
		// object.
		JCarCameraController chase = cameraObject.AddComponent<JCarCameraController>();
		chase.target = mine.go.transform;
		GameObject roll = new GameObject("CameraRoll");
		roll.transform.parent = cameraObject.transform;
		roll.AddComponent<CameraForwardRotater>();
		GameObject backCamera = new GameObject("BackCamera");
		backCamera.AddComponent<Camera>();
		backCamera.AddComponent<JBackCameraController>().car = mine.go.transform;

		// A single SpeedArrow object serves both as the route's guiSpeedElement transform and,
		// through its GUITexture, as the HUD's speedArrow.
		GameObject arrow = new GameObject("SpeedArrow");
		GUITexture speedArrow = arrow.AddComponent<GUITexture>();
		mine.route.guiSpeedElement = arrow.transform;

		GameHUD hud = new GameObject("GameHUD").AddComponent<GameHUD>();
		hud.guiSkin = skin;
		hud.myCarPlayer = mine.player;
		hud.speedArrow = speedArrow;
		// Textures without a size given are 64 x 64 (the Tex default).
		hud.textureGamePopup = Scenes.Tex("game_popup", 320, 240);
		hud.textureHelp = Scenes.Tex("help");
		hud.textureReplay = Scenes.Tex("replay");
		hud.textureReplayAlert = Scenes.Tex("replay_alert");
		hud.textureGameBackGround = Scenes.Tex("score_bar", 256, 45);
		hud.ballIsLeft = Scenes.Tex("ball_is_left", 40, 80);
		hud.ballIsRight = Scenes.Tex("ball_is_right", 40, 80);
		hud.textureSettingsBack = Scenes.Tex("settings_back");
		hud.disabledTexture = Scenes.Tex("disabled");
		hud.textureInfoBack = Scenes.Tex("info_back");
		hud.textureSmashDisabled = Scenes.Tex("smash_disabled");
		hud.textureNitroDisabled = Scenes.Tex("nitro_disabled");
		hud.counterFont = new Font { name = "counter" };
		new GameObject("GameHUDLog").AddComponent<GameHUDLog>();
		new GameObject("ScoreOverlay").AddComponent<GameScoreOverlayController>().guiSkin = skin;

		// replay copies of the ball and cars, with their shadows
		GameObject ballCopy = new GameObject("ballReplay");
		Mesh(new GameObject("ballReplayMesh"), 1).transform.parent = ballCopy.transform;
		GameObject[] carCopies = {
			Body("myjeepReplay", Vector3.zero, 0), Body("myteamjeepReplay", Vector3.zero, 0),
			Body("opponentjeep1Replay", Vector3.zero, 0), Body("opponentjeep2Replay", Vector3.zero, 0) };
		GameObject replayCamera = new GameObject("ReplayCamera");
		GameReplayController replay = new GameObject("GameReplayController").AddComponent<GameReplayController>();
		replay.mainCam = mainCam;
		replay.replayCam = replayCamera.AddComponent<Camera>();
		// Source i pairs with target i: the ball is at index 0, then mine, mate, opp1 and opp2.
		// carCopies therefore sits one index lower than its slot here, and reordering one array
		// without the other pairs the wrong objects.
		replay.allSourceTransforms = new[] { ballObject.transform, mine.go.transform, mate.go.transform, opp1.go.transform, opp2.go.transform };
		replay.allTargetTransforms = new[] { ballCopy.transform, carCopies[0].transform, carCopies[1].transform, carCopies[2].transform, carCopies[3].transform };
		// The my* camera spots lie at negative x, around kale2, which my team attacks. The opp*
		// spots are the same points mirrored to positive x; for example, Pos1 is at (-40, 8, 20)
		// and oppPos1 at (40, 8, 20).
		replay.myReplayCameraPos1 = Point("myReplayCameraPos1", -40, 8, 20);
		replay.myReplayCameraPos2 = Point("myReplayCameraPos2", -40, 8, -20);
		replay.myReplayCameraPos3 = Point("myReplayCameraPos3", -60, 5, 0);
		replay.myReplayCameraPos4 = Point("myReplayCameraPos4", -20, 25, 0);
		replay.oppReplayCameraPos1 = Point("oppReplayCameraPos1", 40, 8, 20);
		replay.oppReplayCameraPos2 = Point("oppReplayCameraPos2", 40, 8, -20);
		replay.oppReplayCameraPos3 = Point("oppReplayCameraPos3", 60, 5, 0);
		replay.oppReplayCameraPos4 = Point("oppReplayCameraPos4", 20, 25, 0);
		replay.objectsToHide = new Transform[0];
		// The ball's shadow is made as in Shadow, but with a JBallShadow, and it is also linked to
		// the ball's replay copy.
		JBallShadow ballShadow = new GameObject("ballShadow").AddComponent<JBallShadow>();
		ballShadow.targetObject = ballObject.transform;
		ballShadow.targetObjectReplay = ballCopy.transform;
		replay.jBallShadow = ballShadow;
		// The shadow order matches carCopies and the car order in allSourceTransforms.
		replay.jeepShadows = new[] {
			Shadow(mine.go.transform, carCopies[0].transform), Shadow(mate.go.transform, carCopies[1].transform),
			Shadow(opp1.go.transform, carCopies[2].transform), Shadow(opp2.go.transform, carCopies[3].transform) };

		JeepCarTextureSetter textures = new GameObject("JeepCarTextureSetter").AddComponent<JeepCarTextureSetter>();
		textures.myJeep = mine.go.transform;
		textures.myTeamPlayerJeep = mate.go.transform;
		textures.oppJeep1 = opp1.go.transform;
		textures.oppJeep2 = opp2.go.transform;
		// The Siluet fields receive the replay copies, at indexes 0 to 3 in the same car order.
		textures.myJeepSiluet = carCopies[0].transform;
		textures.myTeamPlayerJeepSiluet = carCopies[1].transform;
		textures.oppJeep1Siluet = carCopies[2].transform;
		textures.oppJeep2Siluet = carCopies[3].transform;

		// dashboard gauges of my car
		GameObject speed = new GameObject("SpeedNeedle");
		JDisplaySpeed speedNeedle = speed.AddComponent<JDisplaySpeed>();
		speedNeedle.car = mine.route;
		// The five odometer dials are separate marker objects, all at the origin.
		speedNeedle.dials = new Transform[5];
		for (int i = 0; i < 5; i++) speedNeedle.dials[i] = Point("OdometerDial" + i, 0, 0, 0);
		// Every gauge reads the human car's route component.
		new GameObject("RPMNeedle").AddComponent<JDisplayRPM>().car = mine.route;
		new GameObject("GearNeedle").AddComponent<JDisplayGear>().car = mine.route;
		new GameObject("DriveNeedle").AddComponent<JDisplayDrive>().car = mine.route;
		new GameObject("GearModeNeedle").AddComponent<JDisplayGearMode>().car = mine.route;
		SpeedoMeterHUD speedo = new GameObject("SpeedoMeterHUD").AddComponent<SpeedoMeterHUD>();
		speedo.guiSkin = skin;
		speedo.speedoMeterImage = Scenes.Tex("speedometer_needle", 36, 36);
		speedo.gameConsoleImage = Scenes.Tex("console", 200, 120);
		RotationMeterHUD rpm = new GameObject("RotationMeterHUD").AddComponent<RotationMeterHUD>();
		rpm.guiSkin = skin;
		rpm.rotationMeterImage = Scenes.Tex("rotationmeter_needle", 36, 36);
		// The speed and RPM HUDs each get their own "console" texture object rather than a shared
		// one.
		rpm.gameConsoleImage = Scenes.Tex("console", 200, 120);

		new GameObject("Trophy").AddComponent<ObjectRotator>();
		RotateObject flagPole = new GameObject("CornerFlag").AddComponent<RotateObject>();
		// Component.transform has no setter, so this assignment writes a settable transform member
		// declared by RotateObject itself, giving it the object's own Transform.
		flagPole.transform = flagPole.gameObject.transform;
		flagPole.deltaAngle = 2;

		GameObject crowd = new GameObject("Crowd");
		AudioSource crowdSound = crowd.AddComponent<AudioSource>();
		crowdSound.clip = Clip("crowd");
		crowdSound.loop = true;
		crowd.AddComponent<GameAudienceONOFFScript>();

		// route targets around the field, and teleports behind each goal back to the centre
		JCarTargetsInitializer route = new GameObject("CarTargets").AddComponent<JCarTargetsInitializer>();
		// The four targets are listed in order around a 60 x 30 rectangle centred on the field:
		// (30,15), (-30,15), (-30,-15), (30,-15).
		route.tempTargets = new[] { Point("target1", 30, 0, 15).gameObject, Point("target2", -30, 0, 15).gameObject, Point("target3", -30, 0, -15).gameObject, Point("target4", 30, 0, -15).gameObject };
		// The route components go in as JCar elements, in the same car order used everywhere else.
		new GameObject("CarRankCalculator").AddComponent<CarRankCalculator>().cars = new JCar[] { mine.route, mate.route, opp1.route, opp2.route };
		// Each trigger sphere of radius 15 at x = ±72 covers |x| from 57 to 87, starting three
		// units past the kale*_kenarx1 points at ±54. The float in the name gives "Teleport72" and
		// "Teleport-72".
		foreach (float x in new[] { 72f, -72f }) {
			GameObject teleport = new GameObject("Teleport" + x);
			teleport.transform.position = new Vector3(x, 0, 0);
			SphereCollider area = teleport.AddComponent<SphereCollider>();
			area.radius = 15;
			area.isTrigger = true;
			teleport.AddComponent<JTeleport>().dest = Point("TeleportDest" + x, 0, 0, 0);
		}
	}
}
