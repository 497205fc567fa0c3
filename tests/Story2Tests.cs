/*
 * Plays story levels 5 to 7 through Play.Story: the boss cutscene and Flappy's story with its
 * texture offsets, the clone shooting part by part with its replay rules, and the flight up to the
 * boss with its dialog heights. Messages such as NextLine, ActivateBirds and Ended are sent
 * straight to their objects with "send", and the tests do not wait for them to arrive by
 * themselves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Story2Tests
{
	[Fact]
	public void Story3BossCutsceneThenFlappysStoryWithItsTextures()
	{
		using (Play play = Play.Story(5)) {
			play.Run("wait 5.1");
			play.Lines(15);
			Assert.Equal("Larry", play.Box.NameOfSpeaker);
			Assert.NotNull(play.Seen("boss"));
			play.Lines(1);
			Assert.True(play["Init"].GetComponent<Level03_02>().enabled);
			Assert.False(play["boss"].activeSelf);
			// One expected _MainTex offset for each of the nine lines; null marks the fourth,
			// where flappy is not on screen.
			string[] offsets = { "(0, 0.66)", "(0.34, 0.67)", "(0.665, 0.67)", null, "(0.33, 0.34)", "(0.665, 0.33)", "(0, 0)", "(0.34, 0.01)", "(0.67, 0)" };
			for (int e = 1; e <= 9; e++) {
				play.Lines(1);
				string seen = play.Seen("flappy");
				if (offsets[e - 1] == null) {
					Assert.Null(seen);
				} else {
					Assert.Contains("_MainTex offset " + offsets[e - 1], seen);
				}
			}
			play.Lines(2);
			Assert.True(play["allBirds"].activeSelf);
			play.EndsStory(4);
		}
	}

	static void StartShooting(Play play)
	{
		// The first NextLine opens Marry's line; the second, with StartGameplay, turns on the rail
		// camera and the first part's birds.
		play.Run("wait 1", "send starfox NextLine");
		Assert.Equal("Marry", play.Box.NameOfSpeaker);
		Assert.False(play.Box.hide);
		play.Run("send starfox NextLine", "send starfox StartGameplay");
		Assert.True(play["railCam"].activeSelf);
		Assert.True(play["birds01"].activeSelf);
	}

	/// <summary>
	/// A part has three clones, clone{part}_1 to clone{part}_3, and all three must be shot.
	/// </summary>
	static void ShootAll(Play play, int part)
	{
		for (int b = 1; b <= 3; b++) {
			play.Run("tap clone" + part + "_" + b);
		}
	}

	[Fact]
	public void Story4ShootsTheCloneBirdsPartByPart()
	{
		using (Play play = Play.Story(6)) {
			StartShooting(play);
			for (int part = 1; part <= 8; part++) {
				ShootAll(play, part);
				Assert.False(play["clone" + part + "_1"].activeSelf);
				if (part < 8) {
					// Parts 1 to 7 each open the next one; part 8 ends with Ended and the tap on
					// lastOne.
					play.Run("send railCam ActivateBirds " + (part + 1));
					Assert.True(play["birds0" + (part + 1)].activeSelf);
				}
			}
			play.Run("send railCam Ended", "tap lastOne", "wait 0.1");
			play.EndsStory(5);
		}
	}

	[Fact]
	public void AMissedPartReplaysTheRestartButtonReplaysThePartReachedAndTheLastRoundNeedsAll()
	{
		using (Play play = Play.Story(6)) {
			StartShooting(play);
			Animation rails = play["railCam"].animation;
			// Asking for part 2 with one clone of three shot replays part 1: its clone comes back,
			// the rail animation goes back to 0 and the fail sound plays.
			play.Run("tap clone1_1", "send railCam ActivateBirds 2");
			Assert.True(play["clone1_1"].activeSelf);
			Assert.False(play["birds02"].activeSelf);
			Assert.Equal(0, rails["Level04_CloneShooting"].time);
			Assert.Contains("[sound] fail", play.Log);

			ShootAll(play, 1);
			play.Run("send railCam ActivateBirds 2", "send railCam ActivateBirds 3");
			// Reaching part 3 puts the rail animation at 30. Restart goes back to that time, and
			// part 3's birds come on only after part 2's clones are shot and restart is tapped
			// again.
			Assert.Equal(30, rails["Level04_CloneShooting"].time);
			play.Run("tap restart");
			Assert.Equal(30, rails["Level04_CloneShooting"].time);
			Assert.False(play["birds03"].activeSelf);
			ShootAll(play, 2);
			play.Run("tap restart");
			Assert.True(play["birds03"].activeSelf);

			for (int part = 3; part <= 7; part++) {
				ShootAll(play, part);
				play.Run("send railCam ActivateBirds " + (part + 1));
			}
			play.Run("tap clone8_1", "tap clone8_2", "send railCam Ended", "tap lastOne", "wait 0.1");
			// One clone of the last part left alive stops the animation at 118 and keeps
			// storyProgress at 0, so the story does not end.
			Assert.Equal(118, rails["Level04_CloneShooting"].time);
			Assert.True(play["clone8_1"].activeSelf);
			Assert.Equal(0, PlayerPrefs.GetInt("storyProgress"));
		}
	}

	//Taps every 0.3 seconds until the condition holds.
	static void TapUntil(Play play, System.Func<bool> condition, float seconds)
	{
		// The loop allows seconds / 0.3 rounds of a tap and a 0.27 second wait, e.g. 200 rounds
		// for 60 seconds.
		for (int i = 0; i < seconds / 0.3f && !condition(); i++) {
			play.Run("tap 960 540", "wait 0.27");
		}
		Assert.True(condition());
	}

	[Fact]
	public void Story5FliesUpThroughTheBossAttackAndTheShooting()
	{
		using (Play play = Play.Story(7)) {
			SpaceFlap flap = play["birds"].GetComponent<SpaceFlap>();
			play.Run("wait 5.2");
			play.Lines(1);
			Assert.True(flap.enabled);
			TapUntil(play, () => !flap.enabled, 60);
			play.Lines(2);
			play.Run("wait 10");
			play.Lines(2);
			Assert.True(play["uberBoss"].activeSelf);
			play.Run("wait 3", "send uberBoss Event01");
			play.Lines(3);
			Assert.True(flap.enabled && flap.ToTarget);
			TapUntil(play, () => !flap.enabled, 60);
			play.Lines(4);
			play.Run("wait 3", "send uberBoss Event02");
			play.Lines(2);
			play.Until(() => play["explosion"].activeSelf, 20);
			play.Lines(2);
			// The hold is kept down until the next dialog shows, and the gun sound is checked only
			// after it.
			play.Run("hold 960 540");
			play.Until(() => !play.Box.hide, 30);
			play.Run("release");
			Assert.Contains("[sound] gun", play.Log);
			play.Lines(2);
			play.EndsStory(6);
		}
	}

	[Fact]
	public void EachTapRaisesTheBirdsByFiveAndEachDialogHeightFiresOnce()
	{
		using (Play play = Play.Story(7)) {
			Transform birds = play["birds"].transform;
			play.Run("wait 5.2");
			play.Lines(1);
			play.Run("tap 960 540", "wait 4");
			// One tap lifts the birds from 0 to about 5.
			Assert.Equal(5, birds.position.y, 1);
			TapUntil(play, () => birds.position.y > 50, 30);
			play.Run("wait 4");
			string line = play.Box.NameOfSpeaker + GUI.lastFrame.First(d => d.style == "box").text;
			// Passing 50 brings Berry's "Higher!"; a tap after it leaves the same line, so that
			// height's dialog did not start again.
			Assert.Equal("BerryHigher!", line);
			play.Run("tap 960 540", "wait 4");
			Assert.Equal("BerryHigher!", play.Box.NameOfSpeaker + GUI.lastFrame.First(d => d.style == "box").text);
			TapUntil(play, () => birds.position.y > 70, 30);
			play.Run("wait 0.1");
			// Past 70 the box is hidden again, with Larry as the current speaker.
			Assert.True(play.Box.hide);
			Assert.Equal("Larry", play.Box.NameOfSpeaker);
		}
	}
}
