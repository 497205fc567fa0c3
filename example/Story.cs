//Level 2: the story's intro. Level 3: story level 1, the city. Level 4: story level 2, the chase.
using UnityEngine;

public partial class Host
{
	//The camera object that the story's scripts move, with the main camera on it, shaking.
	static GameObject MakeCameraObject(float x, float y, float z)
	{
		// The camera is a child of camObject at the same spot. Its shaker gets speed 0.5 and range
		// 0.15 but is not switched on here.
		GameObject camObject = Make("camObject", x, y, z);
		GameObject camera = MakeCamera("Main Camera", x, y, z);
		camera.transform.parent = camObject.transform;
		CameraShaker shaker = camera.AddComponent<CameraShaker>();
		shaker.speed = 0.5f;
		shaker.range = 0.15f;
		return camObject;
	}

	/// <summary>
	/// Builds level 2. Unlike the story levels, it adds no Pause object.
	/// </summary>
	void BuildIntro()
	{
		GameObject camObject = MakeCameraObject(0, 5.8f, -14.06f);
		GameObject player = MakePlayer(true);
		Solid("ground", 0, -1, -7, 200, 1, 10, null, "Level");
		GameObject logo = Make("logo", 0, 7.5f, -10);
		Show(logo, "logo");
		GameObject score = Make("pipeScore", 0.5f, 0.5f, 0);
		// The score's GUIScript runs in story mode. Its skin is read back below as intro.fontSkin,
		// so both use one GUISkin.
		score.AddComponent<GUIText>();
		GUIScript scoreScript = score.AddComponent<GUIScript>();
		scoreScript.storymode = true;
		scoreScript.fontSkin = Skin("fontSkin");

		GameObject init = Make("Init", 0, 0, 0);
		ObstacleManager obstacles = init.AddComponent<ObstacleManager>();
		obstacles.obstacle = MakeObstacle();
		obstacles.storyMode = true;
		// The speaker particles go at x 18, 19 and 20, height 7 and depth -7, the same depth as
		// the bird, Flappy and the tentacle. The dialog cannot be skipped.
		DialogBox box = AddDialog(init, "Intro.xml", 19, 6, -7);
		box.skippable = false;
		IntroCutscene intro = init.AddComponent<IntroCutscene>();
		intro.menu2 = Visible("menu2", 0, 0, 0, null, false);
		intro.logo = logo;
		intro.activeCam = camObject;
		intro.player = player;
		intro.fontSkin = score.GetComponent<GUIScript>().fontSkin;
		intro.diedSound = Clip("died");

		// Starts disabled. It holds the camera object, the birds, Flappy, the tentacle and the
		// backgrounds.
		IntroCutscene02 cutscene = init.AddComponent<IntroCutscene02>();
		cutscene.enabled = false;
		cutscene.cameraObject = camObject;
		cutscene.camTarget01 = Target("camTarget01", 14, 6, -16);
		cutscene.camTarget02 = Target("camTarget02", 30, 6, -14);
		cutscene.bird = Make("bird", 0, 8, -7);
		Show(cutscene.bird, "bird");
		cutscene.bird1_target01 = Target("bird1_target01", 20, 6, -7);
		cutscene.bird3 = Make("bird3", 20, 6, 20);
		Show(cutscene.bird3, "bird");
		cutscene.bird3_target01 = Target("bird3_target01", 18, 6, -6);
		// Flappy itself is only drawn. Its animated child at the same spot carries Animation,
		// AudioSource and FlappyDies with five clips.
		cutscene.flappyBird = Make("flappy", 32, 4, -7);
		Show(cutscene.flappyBird, "flappy");
		cutscene.flappyAnimObj = Animated("flappyAnimation", 32, 4, -7, cutscene.flappyBird);
		FlappyDies dies = cutscene.flappyAnimObj.AddComponent<FlappyDies>();
		dies.coinSound = Clip("coin");
		dies.dieSound = Clip("died");
		dies.wingSound = Clip("wing");
		dies.swing01 = Clip("swing01");
		dies.swing02 = Clip("swing02");
		// The tentacle stands at x 33, one unit past Flappy's x 32.
		cutscene.tentacle = Animated("tentacle", 33, 0, -7);
		cutscene.background = Visible("background", 0, 5, 30);
		// The Flappy background starts inactive, 30 units along x from the plain one.
		cutscene.backgroundFlappy = Visible("backgroundFlappy", 30, 5, 30, null, false);
		cutscene.crowSound = Clip("crow");
		cutscene.music = Music("intro music");
	}

	void BuildStory1()
	{
		// Builds level 3.
		GameObject camObject = MakeCameraObject(-40, 4, -20);
		// MakeCameraObject must run first, because the shaker is found by the camera's name "Main
		// Camera". This line turns its shaking on.
		Engine.Find("Main Camera").GetComponent<CameraShaker>().shake = true;
		GameObject init = Make("Init", 0, 0, 0);
		// The speaker place (-22, 2, -5.76) matches birds_target01 below.
		AddDialog(init, "Story1.xml", -22, 2, -5.76f);
		// The arrows start inactive as a child of the camera object. The two arrow images sit at x
		// -42 and -38, 5 units along z from it.
		GameObject arrows = Make("arrows", -40, 4, -20, camObject, false);
		Show(Make("arrowLeft", -42, 3, -15, arrows), "arrow");
		Show(Make("arrowRight", -38, 3, -15, arrows), "arrow");
		//The screen's lower right and left: a tap on "l" steers the birds to the screen's right (z
		//-13.63), one on "r" to its left (z -5.76).
		Solid("l", -37.8f, 2.65f, -17, 4.4f, 2.1f, 0.1f, camObject, "l");
		// Each box is 4.4 wide, so "l" spans x -40 to -35.6 and "r" spans -44.4 to -40, meeting at
		// the camera's x -40.
		Solid("r", -42.2f, 2.65f, -17, 4.4f, 2.1f, 0.1f, camObject, "r");

		// The birds fly at depth -5.76. BirdsControls starts disabled.
		GameObject birds = Visible("birds", -40, 2, -5.76f);
		birds.AddComponent<Rigidbody>().isKinematic = true;
		birds.AddComponent<BoxCollider>().isTrigger = true;
		birds.AddComponent<BirdsControls>().enabled = false;
		// The shot spawn sits 2 units ahead of the birds along x with a yaw of 90, and is their
		// child.
		GameObject spawn = Target("spawn", -38, 2, -5.76f, 90);
		spawn.transform.parent = birds.transform;
		spawn.AddComponent<AudioSource>().clip = Clip("shot");
		// The bullet is an inactive template with a kinematic body, a 0.3 trigger box and
		// BulletBehaviour. Shoooting gets it with speed 60 and fireRate 0.1.
		GameObject bullet = Visible("bullet", 0, 0, 0, null, false);
		bullet.AddComponent<Rigidbody>().isKinematic = true;
		BoxCollider bulletBox = bullet.AddComponent<BoxCollider>();
		bulletBox.isTrigger = true;
		bulletBox.size = new Vector3(0.3f, 0.3f, 0.3f);
		bullet.AddComponent<BulletBehaviour>();
		Shoooting shooting = birds.AddComponent<Shoooting>();
		shooting.spawnObjects = new[] { spawn };
		shooting.bulletPrefab = bullet;
		shooting.speed = 60;
		shooting.fireRate = 0.1f;

		// Solid leaves the enemy active, so it is drawn first and then switched off. EnemyManager
		// gets it as its template.
		GameObject enemy = Solid("enemy", 90, 4, 0, 3, 20, 14, null, "Obstacle");
		Show(enemy, "enemy");
		enemy.SetActive(false);
		EnemyBehaviour enemyBehaviour = enemy.AddComponent<EnemyBehaviour>();
		enemyBehaviour.speed = 25;
		//The tentacle stands in the lane that the enemy leaves free, where the birds' shots pass.
		GameObject tentacle = Animated("tentacle", 90, 2, -13.63f, enemy, false);
		// Animated sets no tag, so "enemy" is set here, along with a 3 x 6 x 2 collider.
		tentacle.tag = "enemy";
		tentacle.AddComponent<BoxCollider>().size = new Vector3(3, 6, 2);
		Obstacles_animated animated = tentacle.AddComponent<Obstacles_animated>();
		animated.tentacleHit = Clip("tentacle hit");
		animated.tentacleDies = Clip("tentacle dies");
		enemyBehaviour.animatedTentacle = tentacle;
		EnemyManager enemies = init.AddComponent<EnemyManager>();
		enemies.enabled = false;
		enemies.enemy = enemy;

		GameObject city = Visible("city", 0, 0, 0, null, false);
		// The building starts inactive at (20, -6, 8) with MoveObject. The city's
		// BackgroundObjMovement gets it as backgroundObject.
		GameObject building = Make("building", 20, -6, 8, null, false);
		Show(building, "building");
		building.AddComponent<MoveObject>();
		city.AddComponent<BackgroundObjMovement>().backgroundObject = building;
		GameObject backgroundStuff = Visible("backgroundStuff", 0, 0, 20);
		GameObject music = Music("level1 music");
		GameObject bosshaft = Animated("bosshaft", 0, 10, 20, null, false);
		// Yaw 30 and pitch 25. This one target serves as Level01's cam_target02 and as
		// cam_target01 in both Level01_02 and Level01_03.
		GameObject camGameplay = Target("camGameplay", -30, 14, -28, 30, 25);
		// Sits in the birds' lane at depth -5.76 with a yaw of 90.
		GameObject camPractice = Target("camPractice", -30, 3, -5.76f, 90);
		GameObject camBirds = Target("camBirds", -22, 4, -14);
		GameObject camTalk = Target("camTalk", -26, 6, -16);
		GameObject camTentacles = Target("camTentacles", 0, 6, -16);

		// Level01 runs at load. Level01_02 and Level01_03 start disabled and share camObject,
		// birds, music and cam targets with it.
		Level01 level = init.AddComponent<Level01>();
		level.camObject = camObject;
		level.cam_target01 = Target("camStart", -31, 4, -20);
		level.cam_target02 = camGameplay;
		level.cam_target03 = camPractice;
		level.arrows = arrows;
		level.backgroundStuff = backgroundStuff;
		level.birds = birds;
		// Level01_02 also receives this target as its birds_target01.
		level.birds_target01 = Target("birds_target01", -22, 2, -5.76f);

		Level01_02 wave = init.AddComponent<Level01_02>();
		wave.enabled = false;
		wave.camObject = camObject;
		wave.cam_target01 = camGameplay;
		wave.cam_target03 = camBirds;
		wave.cam_target04 = camTalk;
		wave.cam_target05 = camTentacles;
		wave.music = music;
		wave.birds_target01 = level.birds_target01;
		wave.arrows = arrows;
		wave.tentacle = Animated("streetTentacle01", 2, 0, 0, null, false);
		wave.tentacle2 = Animated("streetTentacle02", 4, 0, -4, null, false);
		wave.birds = birds;
		wave.city = city;
		wave.backroundStuff = backgroundStuff;
		wave.dieSound = Clip("died");

		Level01_03 tentacles = init.AddComponent<Level01_03>();
		tentacles.enabled = false;
		tentacles.camObject = camObject;
		tentacles.birds = birds;
		tentacles.bosshaft = bosshaft;
		tentacles.music = music;
		tentacles.cam_target01 = camGameplay;
		tentacles.dieSound = Clip("died");

		AddPause();
	}

	/// <summary>
	/// Builds level 4.
	/// </summary>
	void BuildStory2()
	{
		GameObject camObject = MakeCameraObject(0, 0, -20);
		GameObject init = Make("Init", 0, 0, 0);
		// The speaker particles sit at height 41, one unit above the birds' height of 40.
		AddDialog(init, "Story2.xml", 0, 40, 0);
		GameObject music = Music("chase music");
		Level02_01 level = init.AddComponent<Level02_01>();
		level.camObject = camObject;
		// A second main-tagged camera, inactive, 10 units behind the birds along z.
		level.Cam_birds = MakeCamera("camBirds", 0, 40, -10);
		level.Cam_birds.SetActive(false);
		level.cam_target01 = Target("cam_target01", 0, 0, -20);
		level.cam_target02 = Target("cam_target02", 0, 40, -20);
		// The birds start inactive at x -10. Their target is 20 units further along x at the same
		// height.
		level.birds = Make("birds", -10, 40, 0, null, false);
		Show(level.birds, "birds");
		level.birds_target01 = Target("birds_target01", 10, 40, 0);

		GameObject chaseCam = MakeCamera("chaseCam", 0, 40, 0);
		chaseCam.SetActive(false);
		chaseCam.AddComponent<Animation>();
		chaseCam.AddComponent<AudioSource>();
		// chaseCam starts inactive and carries Animation, AudioSource and ChaseGameplay, which
		// gets the two choice materials.
		ChaseGameplay chase = chaseCam.AddComponent<ChaseGameplay>();
		level.chaseCam = chaseCam;
		chase.initObject = init;
		chase.music = music;
		chase.successSound = Clip("success");
		chase.dieSound = Clip("died");
		chase.rightChoice = new Material("rightChoice");
		chase.wrongChoice = new Material("wrongChoice");
		chase.touchArrow = Make("touchArrow", 0, 38, 5, chaseCam, false);
		string[] names = { "l", "u_l", "u", "u_r", "r" };
		GameObject[] arrows = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// Five boxes sit one unit apart from x -2 to 2: i = 0 is "l" at -2 and i = 4 is "r" at
			// 2. All are on layer 8 under the inactive touchArrow. Each is drawn with its own new
			// "wrongChoice" material, not with chase.wrongChoice itself.
			arrows[i] = Solid(names[i], -2 + i, 38.5f, 5, 0.8f, 0.8f, 0.2f, chase.touchArrow);
			arrows[i].layer = 8;
			Show(arrows[i], "wrongChoice");
		}
		// The array follows the order of names, so index 0 is "l" and index 4 is "r".
		chase.l = arrows[0];
		chase.u_l = arrows[1];
		chase.u = arrows[2];
		chase.u_r = arrows[3];
		chase.r = arrows[4];
		//The chase camera looks down at the boss that the birds chase; the arrows turn with it.
		chaseCam.transform.rotation = Quaternion.Euler(37, 0, 0);

		// Inactive. Level02_02 receives it as SequenceObject.
		GameObject sequence = Visible("sequence", 0, 6, 30, null, false);
		//The boss's end plays through the camera that sequence02 carries.
		GameObject sequence02 = Make("sequence02", 0, 0, 30, null, false);
		// This camera is main-tagged and sits under sequence02, which starts inactive.
		MakeCamera("sequenceCam", 0, 10, 20).transform.parent = sequence02.transform;
		// One boss object serves as both end.boss and bossTalk.bosshaft.
		GameObject boss = Animated("boss", 0, 10, 40);
		Level02_Sequence02 end = sequence02.AddComponent<Level02_Sequence02>();
		end.initObj = init;
		end.boss = boss;
		end.dieSound = Clip("boss dies");

		Level02_02 bossTalk = init.AddComponent<Level02_02>();
		bossTalk.enabled = false;
		bossTalk.camObject = camObject;
		bossTalk.SequenceObject = sequence;
		bossTalk.bosshaft = boss;
		bossTalk.CamBirds01 = Target("CamBirds01", 0, 20, -10);
		bossTalk.CamBirdsCloseup = Target("CamBirdsCloseup", 0, 20, -5);
		bossTalk.CamBoss01 = Target("CamBoss01", 0, 10, 20);
		bossTalk.CamSequence01 = Target("CamSequence01", 0, 15, 0);
		bossTalk.sequenceObject02 = sequence02;
		bossTalk.bossAngrySound = Clip("boss angry");
		bossTalk.bossLaughingSound = Clip("boss laughing");
		bossTalk.crowSound = Clip("crow");

		// Starts disabled, with no fields set.
		init.AddComponent<Level02_03>().enabled = false;
		AddPause();
	}
}
