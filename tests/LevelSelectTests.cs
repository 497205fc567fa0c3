/*
 * Loads the level select (level 1) with a saved storyProgress and checks which pipes unlock, the
 * camera's scrolling and snapping between pipes set ten apart, the ad shown before a level loads,
 * and the pause menu. Every scene starts from an empty PlayerPrefs file.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectTests
{
	[Fact]
	public void PipesUpToTheStoryProgressAreUnlockedAndTappingOneShowsTheAdAndLoadsItsLevel()
	{
		using (Play play = new Play(1, () => PlayerPrefs.SetInt("storyProgress", 3))) {
			Assert.Contains("[ad] fullscreen loaded", play.Log);
			string[] pipes = { "2", "3", "4", "5", "6", "7", "8", "9" };
			// Pipe n is unlocked while n is at most storyProgress + 2: with 3, pipes 2 to 5.
			Assert.Equal(new[] { true, true, true, true, false, false, false, false }, pipes.Select(p => play[p].GetComponent<LevelSelectPipe>().Selectable));
			Assert.Equal(new[] { "unlocked", "unlocked", "unlocked", "unlocked", "locked", "locked", "locked", "locked" }, pipes.Select(p => play[p].renderer.material.name));
			play.Run("wait 3");
			// The camera comes to rest on the last unlocked pipe, pipe n standing at x = (n - 2) *
			// 10, so 30 for pipe 5.
			Assert.Equal(30, play["camera"].transform.position.x, 0);

			play.Run("tap 5", "wait 4");
			Assert.Contains("[ad] fullscreen shown", play.Log);
			// The level loads only after the ad, about five seconds after the tap.
			Assert.DoesNotContain("[level] 5", play.Log);
			play.Run("wait 1.1");
			Assert.Contains("[level] 5", play.Log);
		}
	}

	[Fact]
	public void HoldingOnTheGroundScrollsAndLettingGoSnapsToTheNearestPipe()
	{
		using (Play play = new Play(1, () => PlayerPrefs.SetInt("storyProgress", 7))) {
			play.Run("wait 3", "hold 100 100", "wait 1.2");
			Transform camera = play["camera"].transform;
			Assert.True(camera.position.x < 60);
			play.Run("release", "wait 3");
			float x = camera.position.x;
			// After release the camera settles on a multiple of 10, the x of a pipe.
			Assert.True(System.Math.Abs(x - System.Math.Round(x / 10) * 10) < 0.1);
			play.Run("tap 960 100", "wait 2");
			Assert.Equal((float)System.Math.Round(x / 10) * 10, camera.position.x);
			Assert.DoesNotContain("[ad] fullscreen shown", play.Log);
		}
	}

	[Fact]
	public void ALockedPipeLoadsNothing()
	{
		using (Play play = new Play(1)) {
			play.Run("wait 3", "hold 1800 100", "wait 0.4", "release", "wait 3");
			// Turns the camera's x back into the pipe it rests on. With no progress saved, only
			// pipe 2 is open, so any pipe past 2 is locked.
			int pipe = (int)System.Math.Round(play["camera"].transform.position.x / 10) + 2;
			Assert.True(pipe > 2);
			play.Run("tap " + pipe, "wait 6");
			Assert.DoesNotContain("[ad] fullscreen shown", play.Log);
			Assert.DoesNotContain("[level] " + pipe, play.Log);
		}
	}

	[Fact]
	public void PauseStopsTimeAndSoundUntilATapElsewhereAndHomeGoesToTheTitle()
	{
		using (Play play = new Play(1)) {
			play.Run("key Escape");
			// Escape pauses: time scale 0 and audio paused.
			Assert.Equal(0, Time.timeScale);
			Assert.True(AudioListener.pause);
			play.Run("tap 100 100");
			Assert.Equal(1, Time.timeScale);
			Assert.False(AudioListener.pause);

			play.Run("tap pauseButton", "tap rotation");
			// The rotation item turns the screen and leaves time running.
			Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
			Assert.Equal(1, Time.timeScale);
			play.Run("tap pauseButton", "tap home", "wait 0.1");
			Assert.Contains("[level] 0", play.Log);
			Assert.Equal(1, Time.timeScale);
		}
	}
}
