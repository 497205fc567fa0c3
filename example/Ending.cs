//Level 8: story level 6, the final boss. Level 9: story level 7, the ending. Level 10: the credits.
using UnityEngine;

public partial class Host
{
	/// <summary>
	/// Builds level 8 by creating every object at load and handing it to the level's scripts
	/// through fields. Level06_01 stays enabled, while Level06_02, Level06_Birdplay and the attack
	/// camera start disabled or inactive. Several objects are held by more than one script,
	/// including init, music, finalBoss, birds and the camera targets, so replacing one means
	/// updating every field that holds it.
	/// </summary>
	void BuildStory6()
	{
		// MakeCamera tags every camera in this level MainCamera. Only camObj is left active at
		// load, because attack, camDefeat and camDefeat2 are switched off right after they are
		// made.
		GameObject camObj = MakeCamera("camObj", 0, 10, -30);
		GameObject init = Make("Init", 0, 0, 0);
		// AddDialog places the three speaker particles at x -1, 0 and 1, height 1 and depth 10. It
		// puts both speak targets at (0, 1, 10), the birds' starting place.
		AddDialog(init, "Story6.xml", 0, 0, 10);
		// The tracks become MusicControl's soundtrack in this order: index 0 "final music", 1
		// "fight music", 2 "attack music". The same object is given to Level06_Birdplay,
		// Level06_01 and Level06_02.
		GameObject music = Music("final music", "fight music", "attack music");

		GameObject finalBoss = Animated("finalBoss", -40, 0, 0);
		// The shaker sits on the boss object itself, with shake already on.
		CameraShaker bossShaker = finalBoss.AddComponent<CameraShaker>();
		bossShaker.shake = true;
		GameObject cockpit = Visible("cockpit", -40, 0, 0, finalBoss);
		// The gun is 2 units along x from the cockpit at x -40 and has a yaw of 90. It is parented
		// to the cockpit, which is itself a child of finalBoss.
		GameObject gun = Target("gun", -38, 0, 0, 90);
		gun.transform.parent = cockpit.transform;
		gun.AddComponent<AudioSource>().clip = Clip("boss shot");
		// The bullet is an inactive template on layer 9 with a 0.5 trigger box, and Shoooting
		// spawns copies of it from the gun. Speed here is 30 against the birds' 60 in story level
		// 1, and no fireRate is set.
		GameObject bullet = Visible("bossBullet", 0, 0, 0, null, false);
		bullet.layer = 9;
		BoxCollider bulletBox = bullet.AddComponent<BoxCollider>();
		bulletBox.isTrigger = true;
		bulletBox.size = new Vector3(0.5f, 0.5f, 0.5f);
		Shoooting shooting = cockpit.AddComponent<Shoooting>();
		shooting.spawnObjects = new[] { gun };
		shooting.bulletPrefab = bullet;
		shooting.speed = 30;
		Level06_attackAnim02 defeat = finalBoss.AddComponent<Level06_attackAnim02>();
		// Both explosions start inactive at the boss's position (-40, 0, 0).
		defeat.explosion = Visible("bossExplosion", -40, 0, 0, null, false);
		defeat.explosionBig = Visible("bossExplosionBig", -40, 0, 0, null, false);
		defeat.explosionSound = Clip("explosion");
		defeat.explosionSound02 = Clip("big explosion");
		// The boss is a child of finalBoss, 3 units above it.
		GameObject boss = Animated("boss", -40, 3, 0, finalBoss);

		//The birds wait out of the boss's line of fire until the dodging starts.
		GameObject birds = Visible("birds", 0, 0, 10);
		birds.AddComponent<Rigidbody>().isKinematic = true;
		BoxCollider birdsBox = birds.AddComponent<BoxCollider>();
		birdsBox.isTrigger = true;
		birdsBox.size = new Vector3(2, 2, 2);
		birds.AddComponent<AudioSource>();
		FinalBossBehaviour01 behaviour = finalBoss.AddComponent<FinalBossBehaviour01>();
		behaviour.cockpit = cockpit;
		// Layers in this level: 8 for this plane, 9 for the boss's bullet, 10 for the hitch and 11
		// for the boss-sized target box.
		GameObject plane = Solid("plane", 0, -1, 0, 60, 0.2f, 60);
		plane.layer = 8;
		GameObject targetBirds = Target("targetBirds", 0, 0, 0);
		// Starts disabled. It shares init, music and finalBoss with the other scripts and gets
		// targetBirds at the origin.
		Level06_Birdplay play = birds.AddComponent<Level06_Birdplay>();
		play.enabled = false;
		play.finalBoss = finalBoss;
		play.initObj = init;
		play.targetBirds = targetBirds;
		play.dieSound = Clip("died");
		play.music = music;

		// The attack camera starts inactive at (0, 2, -6), level with the hitch at (0, 2, 0).
		GameObject attack = MakeCamera("attack", 0, 2, -6);
		attack.SetActive(false);
		attack.AddComponent<Animation>();
		attack.AddComponent<AudioSource>();
		Level06_attackAnim hitches = attack.AddComponent<Level06_attackAnim>();
		hitches.attackLight = Visible("attackLight", 0, 5, 0, null, false);
		hitches.finalBoss = finalBoss;
		hitches.hitch = Solid("hitch", 0, 2, 0, 2, 2, 2);
		hitches.hitch.layer = 10;
		// The hitch starts with its collider disabled, on layer 10, drawn with the "inactiveHitch"
		// material.
		hitches.hitch.collider.enabled = false;
		Show(hitches.hitch, "inactiveHitch");
		hitches.muzzleflashes = Visible("attackMuzzleflashes", 0, 2, -5, null, false);
		hitches.initObj = init;
		hitches.sparks01 = Visible("sparks01", 0, 2, 0, null, false);
		hitches.sparks02 = Visible("sparks02", 0, 2, 0, null, false);
		hitches.explosion = Visible("hitchExplosion", 0, 2, 0, null, false);
		hitches.activeHitch = new Material("activeHitch");
		// This reads the material that Show gave the hitch just above, so Show must run first.
		// inactiveHitch is then the very material object the hitch is drawn with, while
		// activeHitch is a separate new one.
		hitches.inactiveHitch = hitches.hitch.renderer.material;
		hitches.shotSound = Clip("shot");
		hitches.successSound = Clip("success");

		GameObject camDefeat = MakeCamera("camDefeat", -20, 10, -20);
		camDefeat.SetActive(false);
		//The defeat plays beyond the reach of the boss's bullets (x 60), looking back at the boss.
		GameObject camDefeat2 = MakeCamera("camDefeat2", 86, 1, -12);
		camDefeat2.transform.rotation = Quaternion.Euler(0, -90, 0);
		camDefeat2.SetActive(false);
		// The 6 x 6 x 6 box at the boss's position is kept in no field here.
		Solid("target", -40, 0, 0, 6, 6, 6).layer = 11;

		// Level06_01 runs at load. Level06_02 reuses its camTarget02, camTarget03 and camGameplay
		// as camTargetBoss, camTargetBirds and camTargetGameplay.
		Level06_01 level = init.AddComponent<Level06_01>();
		level.birds = birds;
		level.finalBoss = finalBoss;
		level.boss = boss;
		level.camObj = camObj;
		level.camTarget01 = Target("camTarget01", -30, 5, -20);
		level.camTarget02 = Target("camTarget02", -35, 4, -8);
		level.camTarget03 = Target("camTarget03", 0, 2, -8);
		// Target takes yaw then pitch, so this is Euler(75, 0, 0): a pitch of 75 degrees from 40
		// units up.
		level.camGameplay = Target("camGameplay", 0, 40, -10, 0, 75);
		level.speedStars02 = Visible("speedStars02", 0, 0, 0, null, false);
		level.arrows = Visible("arrows", 0, 0, 0, null, false);
		level.music = music;
		level.crowSound = Clip("crow");
		level.bossLaughingSound = Clip("boss laughing");

		// Starts disabled. Both camObj and camMain hold the same camera.
		Level06_02 fight = init.AddComponent<Level06_02>();
		fight.enabled = false;
		fight.birds = birds;
		fight.finalBoss = finalBoss;
		fight.boss = boss;
		fight.attackObj = attack;
		fight.camDefeat = camDefeat;
		fight.camDefeat2 = camDefeat2;
		fight.camObj = camObj;
		fight.camMain = camObj;
		fight.camTargetBoss = level.camTarget02;
		fight.camTargetBirds = level.camTarget03;
		fight.camTargetGameplay = level.camGameplay;
		fight.camTargetDefeat01 = Target("camTargetDefeat01", -20, 20, -20);
		// The three bird targets sit at x 80, 6 units short of camDefeat2 at x 86, at heights 0
		// and 5 and depths -5 and -12.
		fight.birdtarget02 = Target("birdtarget02", 80, 0, -5);
		fight.birdtarget03 = Target("birdtarget03", 80, 5, -5);
		fight.birdtarget04 = Target("birdtarget04", 80, 0, -12);
		fight.muzzleflashes = Visible("muzzleflashes", 0, 0, -9, null, false);
		fight.shotSound = Clip("shot");
		fight.explosionSound01 = Clip("explosion");
		fight.music = music;
		fight.crowSound = Clip("crow");
		fight.bossAngrySound = Clip("boss angry");
		// Adds the "Pause" object with Pause and PauseBack. Every story builder ends with it
		// except the intro.
		AddPause();
	}

	/// <summary>
	/// Builds level 9. Init holds the dialog and Level07_01, which receives every object below;
	/// this method only places and draws them.
	/// </summary>
	void BuildStory7()
	{
		GameObject init = Make("Init", 0, 0, 0);
		AddDialog(init, "Story7.xml", 0, 0, 0);
		Level07_01 level = init.AddComponent<Level07_01>();
		level.camObj = MakeCamera("camObj", 0, 0, -20);
		level.birds = Visible("birds", 0, 0, 0);
		// Make followed by Show with "boss" does what Visible("boss", …) would do.
		level.boss = Make("boss", 0, 10, 20);
		Show(level.boss, "boss");
		level.flappy = Visible("flappy", 0, 0, 0, null, false);
		level.flappyTarget01 = Target("flappyTarget01", 5, 0, 10);
		level.flappyTarget02 = Target("flappyTarget02", 5, 0, 7);
		level.flappyTarget03 = Target("flappyTarget03", 2, 0, 0);
		level.flappyTarget04 = Target("flappyTarget04", 2, 0, 40);
		level.camTarget01 = Target("camTarget01", 0, 0, -20);
		level.camTarget02 = Target("camTarget02", 8, 0, -20);
		level.camTarget03 = Target("camTarget03", 0, 5, -25);
		level.camTarget04 = Target("camTarget04", 0, 3, -15);
		level.camTarget05 = Target("camTarget05", 0, 8, -20);
		// The last two arguments are yaw 0 and pitch -20, giving Euler(-20, 0, 0).
		level.camTarget06 = Target("camTarget06", 0, 8, -20, 0, -20);
		level.bossTarget01 = Target("bossTarget01", 0, 10, 20);
		level.bossTarget02 = Target("bossTarget02", -8, 10, 20);
		level.bossTarget03 = Target("bossTarget03", 0, 10, 20);
		level.bossTarget04 = Target("bossTarget04", 0, 12, 25);
		level.birdsTarget01 = Target("birdsTarget01", 0, 0, 0);
		level.birdsTarget02 = Target("birdsTarget02", 0, 0, 2);
		level.birdsTarget03 = Target("birdsTarget03", 0, 0, 4);
		level.birdsTarget04 = Target("birdsTarget04", 0, 0, 5);
		level.birdsTarget05 = Target("birdsTarget05", 0, 0, 45);
		// The beam particles start inactive at bossTarget04's position (0, 12, 25).
		// beamParticleTarget lies 6 units nearer along z.
		level.beamParticles = Visible("beamParticles", 0, 12, 25, null, false);
		level.beamParticleTarget = Target("beamParticleTarget", 0, 12, 19);
		// Each weapon starts inactive 20 units up. Its target shares its x and z and is 16 units
		// lower, at height 4.
		level.weapon01 = Visible("weapon01", -3, 20, 10, null, false);
		level.weapon02 = Visible("weapon02", 0, 20, 10, null, false);
		level.weapon03 = Visible("weapon03", 3, 20, 10, null, false);
		level.weaponTarget01 = Target("weaponTarget01", -3, 4, 10);
		level.weaponTarget02 = Target("weaponTarget02", 0, 4, 10);
		level.weaponTarget03 = Target("weaponTarget03", 3, 4, 10);
		level.lightObj = Visible("light", 0, 10, 0);
		// Yaw 30 and pitch 50 give Euler(50, 30, 0), placed at the light's own position.
		level.lightTarget = Target("lightTarget", 0, 10, 0, 30, 50);
		// This is a bare object with an AudioSource, not one from Music, so it has no
		// MusicControl. The credits clip is handed over separately as credits01.
		level.musicObj = Make("music", 0, 0, 0);
		level.musicObj.AddComponent<AudioSource>();
		level.credits01 = Clip("credits music");
		level.crowSound = Clip("crow");
		level.coinSound = Clip("coin");
		AddPause();
	}

	/// <summary>
	/// Builds level 10.
	/// </summary>
	void BuildCredits()
	{
		GameObject camObj = MakeCamera("camObj", 0, 0, -10);
		GameObject init = Make("Init", 0, 0, 0);
		AddDialog(init, "Credits.xml", 0, 0, 0);
		Level08_credits_01 credits = init.AddComponent<Level08_credits_01>();
		credits.camObj = camObj;
		// Creates seven models, model01 to model07, at x 0, 10, …, 60; for example, i = 3 gives
		// "model04" at x 30. Each gets its own Material named "model".
		credits.models = new GameObject[7];
		for (int i = 0; i < 7; i++) {
			credits.models[i] = Make("model0" + (i + 1), 10 * i, 0, 0);
			Show(credits.models[i], "model");
		}
		// The buttons' parent is a child of camObj at the camera's own position. The four boxes at
		// z -5 therefore sit 5 units along z from the camera at -10.
		GameObject arrows = Make("arrows", 0, 0, -10, camObj);
		// The four boxes are tagged "l", "r", "enemy" and "bullet". Each is 0.2 deep and drawn
		// with a material named after it.
		Show(Solid("l", -3, -1.5f, -5, 1, 1, 0.2f, arrows, "l"), "l");
		Show(Solid("r", 3, -1.5f, -5, 1, 1, 0.2f, arrows, "r"), "r");
		Show(Solid("studioLink", -3, 1.5f, -5, 1, 0.5f, 0.2f, arrows, "enemy"), "studioLink");
		Show(Solid("devLink", 3, 1.5f, -5, 1, 0.5f, 0.2f, arrows, "bullet"), "devLink");
		AddPause();
	}
}
