//Level 0: the title menu, the endless round and the score menu. Level 1: the level select. Level 11:
//the stats.
using UnityEngine;

public partial class Host
{
	void BuildTitle()
	{
		GameObject camera = MakeCamera("Main Camera", 0, 5.8f, -14.06f);

		GameObject revMob = Make("RevMob", 0, 0, 0);
		revMob.AddComponent<RevMobScript>();

		GameObject player = MakePlayer(false);
		GameObject birdMesh = Engine.Find("birdMesh");
		Solid("ground", 0, -1, -7, 200, 1, 10, null, "Level");

		GameObject obstacle = MakeObstacle();
		GameObject light = Visible("light", 0, 10, 0);
		light.AddComponent<LightRotation>();
		GameObject sky = Make("sky", 0, 5, 50);
		Show(sky, "sky");

		GameObject logo = Make("logo", 0, 7.5f, -10);
		Show(logo, "logo");
		GameObject menu = Make("menu", 0, 4, -10);
		GameObject menu2 = Make("menu2", 3.84f, 3.5f, -20);
		GameObject init = Make("Init", 0, 0, 0);
		ObstacleManager obstacles = init.AddComponent<ObstacleManager>();
		obstacles.obstacle = obstacle;
		DaytimeChange daytime = init.AddComponent<DaytimeChange>();
		daytime.playerMesh = birdMesh;
		daytime.lightObj = light;
		daytime.lightTargert01 = Make("lightTarget01", 0, 10, 0);
		daytime.lightTargert01.transform.rotation = Quaternion.Euler(30, 60, 0);
		daytime.lightTargert02 = Make("lightTarget02", 0, 10, 0);
		daytime.lightTargert02.transform.rotation = Quaternion.Euler(60, -30, 0);
		daytime.sky = sky;
		Init game = init.AddComponent<Init>();
		game.RevMobObj = revMob;
		//The ground tile scrolls left across what the play camera sees and is set back to its start.
		LevelMovement ground = Visible("lvlTile", 10, -2, -5).AddComponent<LevelMovement>();
		ground.setBackAt = -10;
		ground.setBackTo = 10;
		game.menu = menu;
		game.menu2 = menu2;
		game.logo = logo;
		game.activeCam = camera.camera;
		game.player = player;
		game.fontSkin = Skin("fontSkin");
		game.diedSound = Clip("died");
		game.applause = Clip("applause");
		game.laughter = Clip("laughter");
		game.counterSound = Clip("counter");

		Menu titleMenu = menu.AddComponent<Menu>();
		titleMenu.initObj = init;
		titleMenu.logo = logo;
		string[] items = { "story", "start", "online", "rotation", "settings" };
		for (int i = 0; i < items.Length; i++) {
			Show(Solid(items[i], -3 + 1.5f * i, 4, -10, 1.2f, 0.6f, 0.2f, menu), items[i]);
		}
		titleMenu.settingsMenu = Make("settingsMenu", 0, 5, -10, menu);
		string[] settings = { "lang", "quality", "sound", "stats", "credits", "settingsback" };
		for (int i = 0; i < settings.Length; i++) {
			Show(Solid(settings[i], -3.4f + 1.36f * i, 5, -10, 1.1f, 0.5f, 0.2f, titleMenu.settingsMenu), settings[i]);
		}
		titleMenu.enObj = Visible("en", -3.4f, 5.6f, -10, titleMenu.settingsMenu);
		titleMenu.deObj = Visible("de", -3.4f, 6.1f, -10, titleMenu.settingsMenu);
		titleMenu.lowObj = Visible("low", -2.4f, 5.6f, -10, titleMenu.settingsMenu);
		titleMenu.mediumObj = Visible("medium", -2.04f, 5.6f, -10, titleMenu.settingsMenu);
		titleMenu.highObj = Visible("high", -1.7f, 5.6f, -10, titleMenu.settingsMenu);
		titleMenu.soundObj = Visible("soundOn", -0.68f, 5.6f, -10, titleMenu.settingsMenu);
		titleMenu.soundOffObj = Visible("soundOff", -0.68f, 6.1f, -10, titleMenu.settingsMenu);
		titleMenu.settingsMenu.SetActive(false);
		titleMenu.onlineMenu = Make("onlineMenu", 0, 7, -10, menu);
		string[] online = { "leader", "medals", "logout", "onlineback" };
		for (int i = 0; i < online.Length; i++) {
			Show(Solid(online[i], -2 + 1.33f * i, 7, -10, 1.1f, 0.5f, 0.2f, titleMenu.onlineMenu), online[i]);
		}
		titleMenu.onlineMenu.SetActive(false);

		menu2.AddComponent<MenuScore>().initObj = init;
		Show(Solid("titlemenu", 2.5f, 3.5f, -20, 1.5f, 0.6f, 0.2f, menu2), "titlemenu");
		Show(Solid("restart", 5.2f, 3.5f, -20, 1.5f, 0.6f, 0.2f, menu2), "restart");

		GameObject score = Make("pipeScore", 0.5f, 0.5f, 0);
		score.AddComponent<GUIText>();
		score.AddComponent<GUIScript>().fontSkin = game.fontSkin;

		GameObject flipEffect = Make("FlipEffect", 0, 0, 0);
		flipEffect.AddComponent<Animation>();
		FlipEffect flips = flipEffect.AddComponent<FlipEffect>();
		flips.oneeighty2D = Visible("180", 0, 0, 0, flipEffect, false);
		flips.twoseventy2D = Visible("270", 0, 0, 0, flipEffect, false);

		GameObject crazy = Make("crazyBackground", 0, 5, 40);
		Show(crazy, "crazy").enabled = false;
		crazy.AddComponent<CrazyBackground>();

		GameObject cloud = Make("cloud", 20, -6, 8);
		Show(cloud, "cloud");
		cloud.AddComponent<BackgroundObjects>();

		Music("title music").GetComponent<MusicControl>().fadeIn = true;
	}

	void BuildLevelSelect()
	{
		GameObject camera = MakeCamera("camera", 0, 8, -25);
		GameObject revMob = Make("RevMob", 0, 0, 0);
		revMob.AddComponent<RevMobScript>();
		LevelSelect select = Make("LevelSelect", 0, 0, 0).AddComponent<LevelSelect>();
		select.RevMobObj = revMob;
		select.camObj = camera;
		select.bird = Visible("bird", 0, 5, -17, camera);
		Solid("ground", 35, 0, 0, 400, 0.2f, 400, null, "l");
		select.unlockedMat = new Material("unlocked");
		select.levelPipes = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			GameObject pipe = Solid((i + 2).ToString(), 10 * i, 14, 0, 2, 10, 2, null, "r");
			Show(pipe, "locked");
			pipe.AddComponent<LevelSelectPipe>().camObj = camera;
			select.levelPipes[i] = pipe;
		}
		AddPause();
	}

	void BuildStats()
	{
		Make("Stats", 0, 0, 0).AddComponent<Stats>().fontSkin = Skin("fontSkin");
		AddPause();
	}

	//The flying bird of the endless round and the story's intro.
	static GameObject MakePlayer(bool storymode)
	{
		GameObject player = Make("player", 0, 8, -7);
		player.AddComponent<Animation>();
		player.AddComponent<AudioSource>();
		player.AddComponent<Rigidbody>().useGravity = false;
		player.AddComponent<BoxCollider>();
		player.AddComponent<PresentationBird>();
		GameObject birdMesh = Make("birdMesh", 0, 8, -7, player);
		Show(birdMesh, "bird");
		Flap flap = player.AddComponent<Flap>();
		flap.enabled = false;
		flap.birdMesh = birdMesh;
		flap.featherParticles = Make("feathers", 0, 8, -7, player).AddComponent<ParticleSystem>();
		flap.wingSound = Clip("wing");
		flap.collisionSound = Clip("collision");
		flap.flip01 = Clip("flip180");
		flap.flip02 = Clip("flip270");
		flap.flip03 = Clip("flip360");

		flap.storymode = storymode;
		return player;
	}

	//The pipes' template, inactive, that ObstacleManager copies.
	static GameObject MakeObstacle()
	{
		GameObject obstacle = Make("obstacle", 10, 3, -7, null, false);
		obstacle.AddComponent<ObstacleBehaviour>();
		Show(Solid("pipeTop", 10, 9.5f, -7, 1.5f, 10, 1.5f, obstacle), "pipe");
		Show(Solid("pipeBottom", 10, -3.5f, -7, 1.5f, 10, 1.5f, obstacle), "pipe");

		return obstacle;
	}
}
