/*
 * Plays the boss fight and the ending levels through Play.Story, steering the birds by tapping the
 * ground plane, and then checks the ending dialog, the credits and their links. Dodge keeps the
 * birds alive while the boss fires, by following each free bullet's straight path to the birds' x
 * and steering to the lane farthest from every point where one would cross. Attack waits for the
 * next attack's dialog, checks the fire rate the fight has reached and taps the hitch, so three
 * calls make up the whole fight.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class EndingTests
{
	//Taps the plane at the world point, which steers the birds there.
	static void Steer(Play play, float z)
	{
		// The plane lies at y = -1, so its point at depth z is turned into a screen point to tap.
		Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(0, -1, z));
		// Invariant culture keeps a dot as the decimal mark in the command.
		play.Run(string.Format(System.Globalization.CultureInfo.InvariantCulture, "tap {0} {1}", p.x, p.y));
	}

	//Runs frames until the condition holds, steering the birds away from the boss's bullets that
	//would reach them within two seconds.
	static void Dodge(Play play, System.Func<bool> condition, float seconds)
	{
		Transform birds = play["birds"].transform;
		// The budget counts 60 frames a second: 120 seconds allows at most 7200 frames.
		for (int f = 0; f < seconds * 60 && !condition(); f++) {
			// Only bullets moving toward +x that are at most 1.5 past the birds' x, and less than
			// 60 units along their path from it, count. Each is moved along its direction to the
			// birds' x, kept if it is within 2 in height, and reduced to its z there. Example: a
			// bullet at x = -10 moving (0.8, 0, 0.6), with the birds at x = 0, goes 12.5 along its
			// path and crosses at its z + 7.5.
			float[] threats = Engine.Objects.Where(o => o.name == "bossBullet(Clone)" && o.activeInHierarchy && o.transform.parent == null)
				.Select(o => new { p = o.transform.position, d = o.transform.rotation * Vector3.forward })
				.Where(b => b.d.x > 0.1f && b.p.x < birds.position.x + 1.5f && (birds.position.x - b.p.x) / b.d.x < 60)
				.Select(b => b.p + b.d * ((birds.position.x - b.p.x) / b.d.x))
				.Where(p => System.Math.Abs(p.y - birds.position.y) < 2)
				.Select(p => p.z).ToArray();
			// Steering happens only while the birds' own script is on and some crossing point lies
			// within 3 of their z; otherwise one frame passes.
			if (play["birds"].GetComponent<Level06_Birdplay>().enabled && threats.Any(z => System.Math.Abs(z - birds.position.z) < 3)) {
				// The candidate lanes are the even z from -24 to 24, and the one whose nearest
				// crossing is farthest wins. Example: with one threat at z = 0, -24 and 24 tie at
				// 24 and the stable sort keeps -24.
				float best = Enumerable.Range(-12, 25).Select(i => i * 2f).OrderByDescending(z => threats.Min(t => System.Math.Abs(t - z))).First();
				Steer(play, best);
			} else {
				play.Host.Frame();
			}
		}
		Assert.True(condition());
	}

	static float FireRate(Play play)
	{
		return play["cockpit"].GetComponent<Shoooting>().FireRate;
	}

	static void StartDodging(Play play)
	{
		play.Run("wait 5.1");
		play.Lines(2);
		play.Until(() => !play.Box.hide, 10);
		play.Lines(5);
		Assert.True(play["birds"].GetComponent<Level06_Birdplay>().enabled);
	}

	static void Attack(Play play, float fireRate)
	{
		Dodge(play, () => play["Init"].GetComponent<Level06_02>().enabled && !play.Box.hide, 120);
		// The fire rate tells which pattern was reached: 0.08 before the first hit, 0.15 after it.
		Assert.Equal(fireRate, FireRate(play));
		play.Lines(3);
		Assert.True(play["attack"].activeSelf);
		play.Run("send attack ActivateHitch", "tap hitch");
	}

	[Fact]
	public void Story6DodgesThePatternsHitsTheHitchThreeTimesAndTakesTheLastShot()
	{
		using (Play play = Play.Story(8)) {
			StartDodging(play);
			Attack(play, 0.08f);
			Assert.True(play["sparks01"].activeSelf);
			play.Run("send attack PlayOrStopAnimation");
			Assert.True(play["birds"].activeSelf);
			Attack(play, 0.15f);
			Assert.True(play["sparks02"].activeSelf);
			play.Run("send attack PlayOrStopAnimation");
			Attack(play, 0.15f);
			Assert.False(play["hitch"].activeSelf);
			Assert.Equal("finalBoss_defeat01", play["finalBoss"].animation.playing);
			play.Until(() => play["camDefeat2"].activeSelf, 20);
			play.Lines(1);
			Assert.Equal("Larry", play.Box.NameOfSpeaker);
			Assert.True(play.Box.hide);
			play.Run("tap target");
			play.EndsStory(7, 5);
		}
	}

	[Fact]
	public void ABossBulletOnTheBirdsRestartsThePatternReached()
	{
		using (Play play = Play.Story(8)) {
			StartDodging(play);
			play.Run("wait 2.1");
			Assert.Equal(0.5f, FireRate(play));
			// The restart has to replace this value of 99, so seeing 0.5 again afterwards shows
			// that the pattern started over.
			play["cockpit"].GetComponent<Shoooting>().FireRate = 99;
			GameObject bullet = Engine.Objects.First(o => o.name == "bossBullet(Clone)");
			// Without a parent the bullet passes as a free one, and it is placed right on the
			// birds.
			bullet.transform.parent = null;
			bullet.transform.position = play["birds"].transform.position;
			bullet.SetActive(true);
			play.Run("wait 0.1");
			Assert.Equal(0.5f, FireRate(play));
			Assert.False(bullet.activeSelf);
			Assert.Contains("[sound] died", play.Log);
		}
	}

	[Fact]
	public void OnlyOneHitchHitCountsInAnAttack()
	{
		using (Play play = Play.Story(8)) {
			StartDodging(play);
			Attack(play, 0.08f);
			play.Run("tap hitch");
			Assert.True(play["sparks01"].activeSelf);
			Assert.False(play["sparks02"].activeSelf);
			// A second tap in the same attack gives no second spark and no second success sound.
			Assert.Single(Regex.Matches(play.Log, "\\[sound\\] success"));
		}
	}

	[Fact]
	public void Story7EndingPlaysItsDialogAndGoesToTheCredits()
	{
		using (Play play = Play.Story(9)) {
			play.Lines(1);
			Assert.True(play["flappy"].activeSelf);
			play.Lines(1);
			play.Until(() => PlayerPrefs.GetInt("finishedStory") == 1, 20);
			play.Run("wait 10.1");
			Assert.Contains("[level] 10", play.Log);
		}
	}

	[Fact]
	public void CreditsTurnTheModelsShowTheCreditBoxOpenTheLinksAndCheckTheStory()
	{
		using (Play play = new Play(10, () => {
			PlayerPrefs.SetInt("storyProgress", 7);
			PlayerPrefs.SetInt("finishedStory", 1);
			AchievementManagement.ActivateGooglePlay();
		})) {
			// With finishedStory set to 1, activating sign-in reports the last story achievement
			// at 100.
			Assert.Contains("[social] achievement YOUR_STORY9_ACHIEVEMENT_ID 100", play.Log);
			for (int i = 0; i < 6; i++) {
				play.Run("tap r", "wait 1");
			}
			// Six right taps of a second each carry the camera to x = 60, where the label with the
			// software text shows; a seventh wraps back to 0 with no labels.
			Assert.Equal(60, play["camObj"].transform.position.x, 0);
			Assert.Contains(GUI.lastFrame, d => d.kind == "Label" && d.text.Contains("SOFTWARE"));
			play.Run("tap r", "wait 1");
			Assert.Equal(0, play["camObj"].transform.position.x, 0);
			Assert.DoesNotContain(GUI.lastFrame, d => d.kind == "Label");
			play.Run("tap l", "wait 1");
			// A left tap from the start opens the credit box.
			Assert.True(play["Init"].GetComponent<Level08_credits_01>().showCreditBox);

			play.Run("tap studioLink", "tap devLink");
			Assert.Contains("[url] https://social.example/studio-page/", play.Log);
			Assert.Contains("[url] http://social.example/dev-profile/", play.Log);
		}
	}
}
