//Level 5: story level 3, the boss's lair and Flappy's story. Level 6: story level 4, the clone
//birds. Level 7: story level 5, up into space.
using UnityEngine;

public partial class Host
{
	/// <summary>
	/// Builds level 5.
	/// </summary>
	void BuildStory3()
	{
		// Of the three main-tagged cameras, only the close-up starts active. It is also
		// Level03_01's CamBirdsCloseup.
		GameObject closeup = MakeCamera("CamBirdsCloseup", 0, 2, -10);
		GameObject camObject = MakeCamera("camObject", 0, 5, -30);
		camObject.SetActive(false);
		GameObject camBoss = MakeCamera("camBoss", 0, 20, -10);
		camBoss.SetActive(false);
		GameObject init = Make("Init", 0, 0, 0);
		AddDialog(init, "Story3.xml", 0, 0, 0);
		// Soundtrack order: index 0 "lair music", index 1 "boss music".
		GameObject music = Music("lair music", "boss music");

		Level03_01 lair = init.AddComponent<Level03_01>();
		lair.camObject = camObject;
		lair.camBoss = camBoss;
		// The boss starts at z 50. bossTarget01 is 10 units nearer at z 40, and bossTarget02 is
		// 100 units above that.
		lair.bossIntro = Animated("boss", 0, 0, 50);
		lair.birdParticles = Visible("birdParticles", 0, 0, 0, null, false);
		lair.birds = Make("birds", 0, 0, 0);
		// Both birds are children of birds, at x -1 and 1.
		lair.bird01 = Visible("bird01", -1, 0, 0, lair.birds);
		lair.bird02 = Visible("bird02", 1, 0, 0, lair.birds);
		lair.birdFire = Visible("fire", 0, 0, 2, null, false);
		lair.smoke = Visible("smoke", 0, 0, 2, null, false);
		lair.camTarget01 = Target("camTarget01", 0, 5, 20);
		lair.camTarget02 = Target("camTarget02", 0, 3, -12);
		// Target's last two arguments are yaw then pitch: camTarget03 has yaw -10, camTarget04
		// pitch 10, camTarget06 yaw 15 and camTarget08 pitch -20.
		lair.camTarget03 = Target("camTarget03", 2, 3, -12, -10);
		lair.camTarget04 = Target("camTarget04", 0, 8, -25, 0, 10);
		lair.camTarget06 = Target("camTarget06", -4, 3, -12, 15);
		lair.camTarget07 = Target("camTarget07", 0, 12, 20);
		lair.camTarget08 = Target("camTarget08", 0, 20, -40, 0, -20);
		//Looks up at the boss risen to bossTarget02.
		lair.camTarget09 = Target("camTarget09", 0, 30, 0, 0, -60);
		lair.camTarget10 = Target("camTarget10", 0, 3, -8);
		lair.camTargetFire = Target("camTargetFire", 0, 2, -6);
		lair.CamBirdsCloseup = closeup;
		// Each bird has one target a unit further out along x, with yaw 90 and -90, and another at
		// depth -2.
		lair.birdTarget01 = Target("birdTarget01", -2, 0, 0, 90);
		lair.birdTarget02 = Target("birdTarget02", 2, 0, 0, -90);
		lair.birdTarget03 = Target("birdTarget03", -1, 0, -2);
		lair.birdTarget04 = Target("birdTarget04", 1, 0, -2);
		lair.bossTarget01 = Target("bossTarget01", 0, 0, 40);
		lair.bossTarget02 = Target("bossTarget02", 0, 100, 40);
		lair.bossAngry = Clip("boss angry");
		lair.bossAngry02 = Clip("boss angry 2");
		lair.crowSound = Clip("crow");
		lair.bossLaughter = Clip("boss laughing");
		lair.music = music;

		// Starts disabled.
		Level03_02 story = init.AddComponent<Level03_02>();
		story.enabled = false;
		story.camObject = camObject;
		//Flappy's story plays through the camera that sequence02 carries.
		story.sequenceObject02 = Make("sequence02", 0, 2, -6, null, false);
		// The sequence camera, camTargetFlappy and sequence02 all sit at (0, 2, -6). sequence02
		// starts inactive.
		MakeCamera("sequenceCam", 0, 2, -6).transform.parent = story.sequenceObject02.transform;
		// Flappy is drawn with the "birds" material and gets BirdsTexture.
		story.flappy = Make("flappy", 0, 2, 0, null, false);
		Show(story.flappy, "birds");
		story.flappy.AddComponent<BirdsTexture>();
		story.mrFlap = Visible("mrFlap", 0, 2, 0, null, false);
		story.allBirds = Visible("allBirds", 0, 2, 0, null, false);
		story.camTarget01 = Target("camTargetFlappy", 0, 2, -6);
		// Flappy's own speaker particles sit at x 0, 1 and 2, height 3, apart from the dialog's
		// three.
		story.speakParticles01 = Visible("flappyParticles01", 0, 3, 0, null, false);
		story.speakParticles02 = Visible("flappyParticles02", 1, 3, 0, null, false);
		story.speakParticles03 = Visible("flappyParticles03", 2, 3, 0, null, false);
		story.music = music;
		AddPause();
	}

	/// <summary>
	/// Builds level 6.
	/// </summary>
	void BuildStory4()
	{
		GameObject init = Make("Init", 0, 0, 0);
		// The speaker place (0, 0, -40) is where starfox starts.
		AddDialog(init, "Story4.xml", 0, 0, -40);
		// Level04_01 is added with no fields set.
		init.AddComponent<Level04_01>();
		GameObject music = Music("clone music");

		// railCam starts inactive and is handed to three scripts: Level04_Cam on itself,
		// Level04_Starfox as chaseCam and Level04_Shooting as cameraOnRails.
		GameObject railCam = MakeCamera("railCam", 0, 0, -20);
		railCam.SetActive(false);
		railCam.AddComponent<Animation>();
		railCam.AddComponent<AudioSource>();
		Level04_Cam rail = railCam.AddComponent<Level04_Cam>();
		GameObject birdsAll = Make("birdsAll", 0, 0, 0);
		// Creates eight inactive groups, birds01 to birds08, under birdsAll. Each holds three
		// 1-unit clones at x -3, 0 and 3, height 2; for example, i = 1 and b = 2 give "clone2_3"
		// at x 3.
		GameObject[] parts = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			parts[i] = Make("birds0" + (i + 1), 0, 0, 0, birdsAll, false);
			for (int b = 0; b < 3; b++) {
				Show(Solid("clone" + (i + 1) + "_" + (b + 1), -3 + 3 * b, 2, 0, 1, 1, 1, parts[i]), "birds");
			}
		}
		rail.birds01 = parts[0];
		rail.birds02 = parts[1];
		rail.birds03 = parts[2];
		rail.birds04 = parts[3];
		rail.birds05 = parts[4];
		rail.birds06 = parts[5];
		rail.birds07 = parts[6];
		rail.birds08 = parts[7];
		// lastOne stands alone at (0, -2, 0), active and outside birdsAll.
		rail.lastOne = Solid("lastOne", 0, -2, 0, 1, 1, 1);
		Show(rail.lastOne, "lastOne");
		rail.music = music;
		rail.failSound = Clip("fail");
		rail.fontSkin = Skin("fontSkin", "restart");

		GameObject starfox = Animated("starfox", 0, 0, -40);
		// The starfox camera is its child, 5 units behind it along z.
		MakeCamera("starfoxCam", 0, 0, -45).transform.parent = starfox.transform;
		Level04_Starfox flight = starfox.AddComponent<Level04_Starfox>();
		flight.initObject = init;
		flight.music = music;
		flight.chaseCam = railCam;
		// The first group, parts[0], is shared by Level04_Cam and Level04_Starfox.
		flight.birds01 = parts[0];
		flight.swoosh = Clip("swoosh");

		Level04_Shooting shooting = init.AddComponent<Level04_Shooting>();
		shooting.enabled = false;
		shooting.cameraOnRails = railCam;
		// The muzzle flashes sit 1 unit along z from railCam's start at -20.
		shooting.muzzleflashs = Visible("muzzleflashes", 0, 0, -19, null, false);
		shooting.shootSound = Clip("shot");
		shooting.successSound = Clip("success");
		AddPause();
	}

	/// <summary>
	/// Builds level 7.
	/// </summary>
	void BuildStory5()
	{
		GameObject cam01 = Make("cam01", 0, 0, -30);
		GameObject camera01 = MakeCamera("camera01", 0, 0, -30);
		camera01.transform.parent = cam01.transform;
		// The shaker starts disabled but with shake on, speed 20 and range 0.15, against
		// MakeCameraObject's speed of 0.5.
		CameraShaker shaker = camera01.AddComponent<CameraShaker>();
		shaker.enabled = false;
		shaker.shake = true;
		shaker.speed = 20;
		shaker.range = 0.15f;
		GameObject init = Make("Init", 0, 0, 0);
		AddDialog(init, "Story5.xml", 0, 0, 0);
		GameObject music = Music("space music", "attack music", "boss music");

		GameObject birds = Make("birds", 0, 0, 0);
		//The speakers' particles fly up with the birds.
		foreach (GameObject particles in init.GetComponent<SpeakVisuals>().speakParticles) {
			// Must follow AddDialog, which creates these particles.
			particles.transform.parent = birds.transform;
		}
		birds.AddComponent<AudioSource>();
		SpaceFlap flap = birds.AddComponent<SpaceFlap>();
		flap.bird1 = Animated("bird1", -1, 0, 0, birds);
		flap.bird2 = Animated("bird2", 0, 0, 0, birds);
		flap.bird3 = Animated("bird3", 1, 0, 0, birds);
		// Both flap targets are 300 units up. target02 is also Level05_01's birdsTarget02.
		flap.target01 = Target("flapTarget01", 0, 300, 0);
		flap.target02 = Target("flapTarget02", 0, 300, 10);
		flap.speedPartBird = Visible("speedPartBird", 0, 0, 0, birds, false);
		flap.wingSound = Clip("wing");

		// The uber boss starts inactive at height 300 and depth 60, with its own main-tagged
		// camera as a child.
		GameObject uberBoss = Animated("uberBoss", 0, 300, 60, null, false);
		MakeCamera("bossCam", 0, 305, 0).transform.parent = uberBoss.transform;
		Level05_bossSeq01 sequence = uberBoss.AddComponent<Level05_bossSeq01>();
		sequence.InitObj = init;
		sequence.camMain = cam01;
		sequence.camTarget02 = Target("camTarget02", 0, 340, -20);

		Level05_01 level = init.AddComponent<Level05_01>();
		level.cam01 = cam01;
		level.camera01 = camera01;
		level.birds = birds;
		level.backStuff = Visible("backStuff", 0, 0, 30);
		level.uberBoss = uberBoss;
		// The boss and the explosion share (0, 310, 40). The sparks sit 2 units nearer, at z 38.
		level.boss = Animated("boss", 0, 310, 40);
		level.shootPipe = Visible("shootPipe", 0, 320, 20);
		// Euler(0, 0, -90) turns the pipe a quarter turn about z.
		level.shootPipe.transform.rotation = Quaternion.Euler(0, 0, -90);
		level.explosion = Visible("explosion", 0, 310, 40, null, false);
		level.explisionSound = Clip("explosion");
		level.speedParticle = Visible("speedParticle", 0, 300, 0, null, false);
		level.camTarget01 = Target("camTarget01", 0, 290, -40);
		level.camTarget03 = Target("camTarget03", 0, 360, -20);
		level.camTarget04 = Target("camTarget04", 0, 305, -25);
		level.camTarget05 = Target("camTarget05", 0, 325, -25);
		level.birdsTarget01 = Target("birdsTarget01", 0, 300, 0);
		level.birdsTarget02 = flap.target02;
		level.birdsTarget03 = Target("birdsTarget03", 0, 305, -20);
		level.birdsTarget04 = Target("birdsTarget04", 0, 305, -10);
		level.muzzleflashes = Visible("muzzleflashes", 0, 305, -9, null, false);
		level.sparks = Visible("sparks", 0, 310, 38, null, false);
		level.shootSound = Clip("gun");
		level.crowSound = Clip("crow");
		level.bossAngrySound = Clip("boss angry");
		level.bossLaughingSound = Clip("boss laughing");
		level.music = music;
		AddPause();
	}
}
