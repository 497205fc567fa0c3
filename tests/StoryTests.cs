/*
 * Plays the intro and story levels 2 to 4 through Play.Story: the intro's pipe flight from a score
 * of 1337, story 1's enemy waves and tentacle boss, the dialog language and the city, and story
 * 2's arrow chase. Dodge holds the left or right zone for the lane the next enemy leaves free, and
 * Fly taps whenever the bird drops below 3. Both run one frame per step on a budget of 60 frames a
 * second and fail the test if their condition never holds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests
{
	//Holds on the zone of the lane that the next enemy leaves free, which steers the birds there
	//and shoots, until the condition holds.
	static void Dodge(Play play, System.Func<bool> until, float seconds)
	{
		Transform birds = play["birds"].transform;
		EnemyManager enemies = play["Init"].GetComponent<EnemyManager>();
		string held = null;
		for (int f = 0; f < seconds * 60 && !until(); f++) {
			// The next enemy is the nearest active one ahead of the birds or at most 3 behind
			// them; the pool is null until the wave has set it up.
			GameObject next = enemies.Enemy_pool == null ? null : enemies.Enemy_pool.Where(e => e.activeInHierarchy && e.transform.position.x > birds.position.x - 3).OrderBy(e => e.transform.position.x).FirstOrDefault();
			// An enemy below z = -9 takes the left lane, so the birds go right. With no enemy the
			// held zone stays, and it is "l" at first.
			string zone = next == null ? held ?? "l" : next.transform.position.z < -9 ? "r" : "l";
			// Only one hold is down at a time, so a change of zone releases the old one first.
			if (zone != held) {
				if (held != null) {
					play.Run("release");
				}
				play.Run("hold " + zone);
				held = zone;
			} else {
				play.Host.Frame();
			}
		}
		// Lets go at the end so that the next step does not start with a hold still down.
		play.Run("release");
		Assert.True(until());
	}

	//Taps whenever the bird has fallen to a height of 3 until the condition holds.
	static void Fly(Play play, System.Func<bool> condition)
	{
		Transform bird = play["player"].transform;
		play.Until(() => {
			// Taps come only when the bird has dropped below 3, so it rises and falls between
			// taps; as TitleTests shows, tapping without a pause carries it out of sight.
			if (bird.position.y < 3) {
				play.Run("tap 960 540");
			}
			return condition();
		}, 20);
	}

	static void StartStory1Wave(Play play)
	{
		play.Run("wait 11");
		play.Lines(2);
		play.Run("hold 960 540", "wait 0.5", "release");
		play.Lines(3);
		play.Until(() => play.Box.hide == false, 10);
		play.Lines(2);
		// Level01_02 turned on means the first wave is running.
		Assert.True(play["Init"].GetComponent<Level01_02>().enabled);
	}

	[Fact]
	public void IntroFliesFrom1337ThroughTheCutsceneToTheLevelSelect()
	{
		using (Play play = Play.Story(2)) {
			play.Run("tap 960 540");
			play.Until(() => play["player"].GetComponent<Flap>().enabled, 3);
			Fly(play, () => IntroCutscene.pipescore == 1340);
			//From 1340 on no pipe comes back to the start.
			GameObject[] pipes = play["Init"].GetComponent<ObstacleManager>().Obstacles;
			float[] x = pipes.Select(p => p.transform.position.x).ToArray();
			bool newPipe = false;
			Fly(play, () => {
				for (int i = 0; i < pipes.Length; i++) {
					newPipe |= pipes[i].transform.position.x > x[i] + 0.01f;
					x[i] = pipes[i].transform.position.x;
				}
				return play["Init"].GetComponent<IntroCutscene02>().enabled;
			});
			Assert.False(newPipe);
			// Two more pipes pass, 1340 to 1342, before the cutscene takes over.
			Assert.Equal(1342, IntroCutscene.pipescore);
			Assert.False(play["player"].activeSelf);
			play.Lines(7);
			play.EndsStory(1);
		}
	}

	[Fact]
	public void DyingInTheIntroGoesBackToItsStart()
	{
		using (Play play = Play.Story(2)) {
			play.Run("tap 960 540");
			play.Until(() => play["player"].GetComponent<Flap>().enabled, 3);
			Fly(play, () => IntroCutscene.pipescore == 1338);
			play.Until(() => play["player"].GetComponent<PresentationBird>().enabled, 5);
			// Dying puts pipescore back to 1337 and shows the logo, the bird at its start point
			// and a button as wide as the screen.
			Assert.Equal(1337, IntroCutscene.pipescore);
			Assert.True(play["logo"].activeSelf);
			Assert.Equal(new Vector3(0, 8, -7), play["player"].transform.position);
			Assert.Contains(GUI.lastFrame, d => d.kind == "Button" && d.rect.width == Screen.width);
		}
	}

	[Fact]
	public void Story1PractiseTwoWavesAndTheBossThenTheLevelSelect()
	{
		using (Play play = Play.Story(3)) {
			StartStory1Wave(play);
			// EventID 4 is the dialog line that comes after the waves.
			Dodge(play, () => play.Box.EventID == 4, 400);
			play.Run("wait 6");
			Assert.False(play["music"].audio.isPlaying);
			play.Lines(3);
			Assert.True(play["Init"].GetComponent<Level01_03>().enabled);
			// Each pooled enemy's tentacle keeps its own HitCount; the boss part ends when one of
			// them reaches 3.
			Obstacles_animated[] tentacles = play["Init"].GetComponent<EnemyManager>().Enemy_pool.Select(e => e.GetComponent<EnemyBehaviour>().AnimatedTentacle.GetComponent<Obstacles_animated>()).ToArray();
			Dodge(play, () => tentacles.Any(t => t.HitCount == 3), 30);
			Obstacles_animated killed = tentacles.First(t => t.HitCount == 3);
			Assert.False(killed.collider.enabled);
			// A killed tentacle loses its collider and plays its appear animation backwards at
			// speed -4; the log shows two hits and then its death.
			Assert.Equal(-4, killed.animation["street_tentacle_appears"].speed);
			Assert.Equal(new[] { "[sound] tentacle hit", "[sound] tentacle hit", "[sound] tentacle dies" }, play.Log.Split('\n').Where(l => l.StartsWith("[sound] tentacle")));
			Dodge(play, () => !play.Box.hide, 400);
			play.Lines(1);
			Assert.True(play["bosshaft"].activeSelf);
			play.Run("wait 5");
			play.Lines(1);
			play.EndsStory(2);
		}
	}

	[Fact]
	public void AHitInAWaveRestartsItAndAWaveEndsOnceItsFiftyEnemiesHaveGone()
	{
		using (Play play = Play.Story(3)) {
			StartStory1Wave(play);
			EnemyManager enemies = play["Init"].GetComponent<EnemyManager>();
			Dodge(play, () => enemies.ReUseCount == 3, 60);
			// Sets Died by hand, as a hit would.
			play["birds"].GetComponent<BirdsControls>().Died = true;
			play.Host.Frame();
			// A hit restarts the wave: the reuse count goes back to 0 and one enemy starts again
			// at x = 90.
			Assert.Equal(0, enemies.ReUseCount);
			Assert.Equal(1, enemies.ActiveEnemies);
			Assert.Equal(90, enemies.Enemy_pool[0].transform.position.x, 0);
			Assert.Contains("[sound] died", play.Log);

			// endless turns off once the wave stops sending enemies; the box stays hidden while
			// any enemy is still active and shows on the frame after the last one has gone.
			Dodge(play, () => !enemies.endless, 400);
			Assert.True(enemies.ActiveEnemies > 0);
			Assert.True(play.Box.hide);
			Dodge(play, () => enemies.ActiveEnemies == 0, 30);
			play.Host.Frame();
			Assert.False(play.Box.hide);
		}
	}

	[Fact]
	public void DialogSpeaksTheChosenLanguageAndTheSpeakersParticlesFollow()
	{
		using (Play play = Play.Story(3, "de")) {
			play.Until(() => !play.Box.hide, 15);
			play.Run("wait 2");
			// With lang set to "de" the first line comes from the German dialog.
			Assert.Equal("Da ist die Stadt.", GUI.lastFrame.First(d => d.style == "box").text);
			Assert.True(play["speakParticles01"].activeSelf);
			play.Lines(1);
			Assert.Equal("Berry", play.Box.NameOfSpeaker);
			// Only the current speaker's particles are on, Berry's being the second set.
			Assert.Equal(new[] { false, true, false }, new[] { "speakParticles01", "speakParticles02", "speakParticles03" }.Select(n => play[n].activeSelf));
		}
	}

	[Fact]
	public void CityBuildingsAreReusedWithRandomTexturesAndTheCameraShakes()
	{
		// A fixed seed makes the random textures the same on every run.
		Random.InitState(3);
		using (Play play = Play.Story(3)) {
			Transform camera = play["Main Camera"].transform;
			float low = float.MaxValue, high = float.MinValue;
			// Two seconds of frames, in which the camera's local y must move by more than 0.05.
			for (int i = 0; i < 120; i++) {
				play.Host.Frame();
				low = System.Math.Min(low, camera.localPosition.y);
				high = System.Math.Max(high, camera.localPosition.y);
			}
			Assert.True(high - low > 0.05f);

			StartStory1Wave(play);
			GameObject[] buildings = Engine.Objects.Where(o => o.name == "building(Clone)").ToArray();
			Assert.Equal(8, buildings.Length);
			// Waits for the first building to pass x = 0 and then to come back past 19, reused at
			// the front.
			play.Until(() => buildings[0].transform.position.x < 0, 15);
			play.Until(() => buildings[0].transform.position.x > 19, 10);
			play.Run("show");
			// The text after ") " in each building's [see] line holds its material values; more
			// than one distinct text means the textures differ.
			Assert.True(play.Log.Split('\n').Where(l => l.StartsWith("[see] building(Clone)")).Select(l => l.Substring(l.IndexOf(") ") + 2)).Distinct().Count() > 1);
		}
	}

	static void StartChase(Play play)
	{
		play.Until(() => GUI.lastFrame.Any(d => d.kind == "Button" && d.text == "➥"), 10);
		play.Lines(3);
		Assert.True(play["chaseCam"].activeSelf);
		Assert.NotNull(play.Seen("boss"));
		// TouchAction r asks for a right arrow and slows time to 0.1 until it is answered.
		play.Run("send chaseCam TouchAction r");
		Assert.Equal(0.1f, Time.timeScale);
	}

	[Fact]
	public void Story2ChasesTheBirdsTalksWithTheBossAndEnds()
	{
		using (Play play = Play.Story(4)) {
			StartChase(play);
			play.Run("tap r");
			Assert.Equal(1, Time.timeScale);
			Assert.Contains("[sound] success", play.Log);
			play.Run("wait 3", "send chaseCam ChaseEnd");
			Assert.False(play["chaseCam"].activeSelf);
			play.Lines(7);
			Assert.True(play["sequence02"].activeSelf);
			play.Run("wait 3", "send sequence02 AnimationEnd");
			play.Lines(1);
			play.EndsStory(3);
		}
	}

	static int Deaths(Play play)
	{
		return System.Text.RegularExpressions.Regex.Matches(play.Log, "\\[sound\\] died").Count;
	}

	[Fact]
	public void InTheChaseAWrongArrowOrNoneInTimeRestartsItOnce()
	{
		using (Play play = Play.Story(4)) {
			StartChase(play);
			// Moves the chase animation to 5 seconds, so that the restart back to 0 can be seen.
			play["chaseCam"].animation["Level02_chase_cam01"].time = 5;
			play.Run("tap l", "wait 0.2");
			Assert.Equal(1, Time.timeScale);
			Assert.Equal(0, play["chaseCam"].animation["Level02_chase_cam01"].time);
			Assert.Equal(1, Deaths(play));

			// An arrow left unanswered fails between 0.9 and 1.1 seconds later: one more death,
			// and the arrow is hidden.
			play.Run("send chaseCam TouchAction u", "wait 0.9");
			Assert.Equal(1, Deaths(play));
			play.Run("wait 0.2");
			Assert.Equal(2, Deaths(play));
			Assert.Equal(1, Time.timeScale);
			Assert.False(play["touchArrow"].activeSelf);
		}
	}
}
