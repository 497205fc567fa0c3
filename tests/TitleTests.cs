/*
 * Plays the title scene (level 0): the menu items, the endless round with its pipe score, flips
 * and death, the saved bests and stats, the ads, and the social sign-in with what it reports.
 * Tests read the game's static Init fields and PlayerPrefs directly and count lines in the host's
 * log, which each Play starts empty. StartRound is needed before any round step, and Die leaves
 * one frame for the round's end to run before the checks.
 */
using System.Linq;
using System.Text.RegularExpressions;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class TitleTests
{
	/// <summary>
	/// The round can be played once tapping start has turned on Flap, within three seconds.
	/// </summary>
	static void StartRound(Play play)
	{
		play.Run("tap start");
		play.Until(() => play["player"].GetComponent<Flap>().enabled, 3);
	}

	//Taps whenever the bird has fallen to a height of 3, which keeps it in the air, until the
	//condition holds.
	static void KeepFlying(Play play, System.Func<bool> condition)
	{
		Transform bird = play["player"].transform;
		// 3600 frames is one minute at 60 frames a second.
		for (int f = 0; f < 3600 && !condition(); f++) {
			if (bird.position.y < 3) {
				play.Run("tap 960 540");
			} else {
				play.Host.Frame();
			}
		}
		Assert.True(condition());
		// The condition must be met while the round is still alive.
		Assert.False(Init.died);
	}

	static void Die(Play play)
	{
		play.Until(() => Init.died, 5);
		// One frame after died is set lets the round-end code run before the checks.
		play.Host.Frame();
	}

	static int Count(Play play, string line)
	{
		// Log lines hold brackets, so the line is escaped before it is used as a pattern.
		return Regex.Matches(play.Log, Regex.Escape(line)).Count;
	}

	[Fact]
	public void TitleMenuItemsDoWhatTheMenuSays()
	{
		using (Play play = new Play(0)) {
			play.Run("tap settings");
			Assert.True(play["settingsMenu"].activeInHierarchy);
			Vector3 en = play["en"].transform.localPosition;
			play.Run("tap lang");
			Assert.Equal("de", PlayerPrefs.GetString("lang"));
			// The language toggle swaps the flags, putting the chosen one where the other stood.
			Assert.Equal(en, play["de"].transform.localPosition);
			play.Run("tap lang");
			Assert.Equal("en", PlayerPrefs.GetString("lang"));
			Assert.Equal(en, play["en"].transform.localPosition);

			// Starting from 0, quality goes 1, 2, 3 and back to 0; level n shows the first n of
			// low, medium and high.
			foreach (int level in new[] { 1, 2, 3, 0 }) {
				play.Run("tap quality");
				Assert.Equal(level, QualitySettings.GetQualityLevel());
				Assert.Equal(new[] { level >= 1, level >= 2, level >= 3 }, new[] { "low", "medium", "high" }.Select(n => play[n].activeSelf));
			}
			play.Run("tap sound");
			Assert.Equal(0, AudioListener.volume);
			play.Run("tap sound");
			Assert.Equal(1, AudioListener.volume);
			play.Run("tap settingsback");
			Assert.False(play["settingsMenu"].activeInHierarchy);

			// Logout comes after the leaderboard and achievements, so both are shown while signed
			// in.
			play.Run("tap online", "tap leader", "tap medals", "tap logout");
			Assert.Contains("[social] leaderboard", play.Log);
			Assert.Contains("[social] achievements", play.Log);
			play.Run("tap onlineback");
			Assert.False(play["onlineMenu"].activeInHierarchy);

			play.Run("tap rotation");
			Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.rotationgame", play.Log);
			play.Run("tap story", "wait 0.1");
			Assert.Contains("[level] 1", play.Log);
		}
		// Stats and credits each load another level, so each gets a new scene.
		foreach (string item in new[] { "stats", "credits" }) {
			using (Play play = new Play(0)) {
				play.Run("tap settings", "tap " + item, "wait 0.1");
				Assert.Contains(item == "stats" ? "[level] 11" : "[level] 10", play.Log);
			}
		}
	}

	[Fact]
	public void RoundScoresPipesLiftsOnTapsCountsFlipsAndDiesOnTheGround()
	{
		using (Play play = new Play(0)) {
			StartRound(play);
			Assert.Equal(new Vector3(3.84f, 5, -24), play["Main Camera"].transform.position);
			Transform bird = play["player"].transform;
			float y = bird.position.y;
			play.Run("tap 960 540", "wait 0.2");
			Assert.True(bird.position.y > y);

			// Rotation adds up over the turns: after 300 degrees the 180 and the 270 have each
			// counted once, and the fourth turn, to 400, counts the 360.
			play.Run("turn player 100", "turn player 100", "turn player 100", "wait 0.1");
			Assert.Equal(new[] { 1, 1, 0 }, new[] { Init.oneeightyscore, Init.twoseventyscore, Init.threesixtyscore });
			Assert.True(play["270"].activeSelf);
			play.Run("turn player 100");
			Assert.Equal(1, Init.threesixtyscore);

			KeepFlying(play, () => Init.pipescore == 6);
			Assert.Equal("6", play["pipeScore"].guiText.text);
			// The score reaches 6 with only four pipe objects, so pipes are reused.
			Assert.Equal(4, play["Init"].GetComponent<ObstacleManager>().Obstacles.Length);

			Die(play);
			// The bird dies under the ground line, below y = 0.
			Assert.True(bird.position.y < 0);
		}
	}

	[Fact]
	public void APipeCountsOnceAsItPassesTheBird()
	{
		using (Play play = new Play(0)) {
			StartRound(play);
			GameObject first = play["Init"].GetComponent<ObstacleManager>().Obstacles[0];
			KeepFlying(play, () => first.transform.position.x < -0.5f);
			Assert.Equal(1, Init.pipescore);
			KeepFlying(play, () => first.transform.position.x < -3);
			// A pipe counts once as its x passes about -0.5 and not again as it moves on.
			Assert.Equal(1, Init.pipescore);
		}
	}

	[Fact]
	public void FlyingOutOfSightEndsTheRound()
	{
		using (Play play = new Play(0)) {
			StartRound(play);
			// A tap every 0.3 seconds climbs until the bird leaves the view, which ends the round
			// within ten taps.
			for (int i = 0; i < 10 && !Init.died; i++) {
				play.Run("tap 960 540", "wait 0.3");
			}
			Assert.True(Init.died);
		}
	}

	[Fact]
	public void RoundEndScoresSavesBestsAndCountsUp()
	{
		using (Play play = new Play(0)) {
			StartRound(play);
			play.Run("turn player 100", "turn player 100", "turn player 100", "turn player 100");
			Die(play);
			// The 1550 comes from one 180, one 270 and one 360 with no pipes passed.
			Assert.Equal(1550, PlayerPrefs.GetInt("highscore"));
			Assert.Equal(1, PlayerPrefs.GetInt("round"));
			Assert.Equal(1, PlayerPrefs.GetInt("threesixties"));
			Assert.True(PlayerPrefs.GetFloat("longestRound") > 1);
			Assert.Contains("[sound] applause", play.Log);
			play.Run("wait 12");
			Assert.Equal(new[] { "0", "1", "1", "1", "1550", "0" }, GUI.lastFrame.Where(d => d.kind == "Label").Select(d => d.text));
		}
	}

	[Fact]
	public void ALowerScoreKeepsTheBestAndEachCountKeepsItsOwnBest()
	{
		// The saved bests are compared one by one: oneeighties goes from 0 to 1, twoseventies
		// keeps its 5.
		using (Play play = new Play(0, () => {
			PlayerPrefs.SetInt("highscore", 2000);
			PlayerPrefs.SetInt("oneeighties", 0);
			PlayerPrefs.SetInt("twoseventies", 5);
			PlayerPrefs.SetFloat("longestRound", 100);
		})) {
			StartRound(play);
			play.Run("turn player 100", "turn player 100");
			Die(play);
			Assert.Equal(2000, PlayerPrefs.GetInt("highscore"));
			Assert.Equal(1, PlayerPrefs.GetInt("oneeighties"));
			Assert.Equal(5, PlayerPrefs.GetInt("twoseventies"));
			Assert.Equal(100, PlayerPrefs.GetFloat("longestRound"));
			// Laughter plays in place of applause when the high score is not beaten.
			Assert.Contains("[sound] laughter", play.Log);
			Assert.DoesNotContain("[sound] applause", play.Log);
		}
	}

	[Fact]
	public void ScoreMenuRestartsARoundWhereFlipsCountOrGoesBackToTheTitle()
	{
		using (Play play = new Play(0)) {
			StartRound(play);
			Die(play);
			Assert.True(play["menu2"].activeSelf);
			play.Run("tap restart");
			Assert.False(Init.died);
			Assert.False(play["menu2"].activeSelf);
			Assert.True(play["player"].GetComponent<Flap>().enabled);
			play.Run("turn player 100", "turn player 100");
			Assert.Equal(1, Init.oneeightyscore);
			Die(play);
			//A restart picks one of the three times of day at random.
			string[] times = { "RGBA(0, 0.584, 1, 0.004)", "RGBA(0.529, 0, 1, 0.004)", "RGBA(1, 0.518, 0, 0.004)" };
			Assert.Contains(times, t => play.Seen("sky").Contains("_Color " + t));
			play.Run("tap titlemenu");
			Assert.True(play["menu"].activeSelf);
			// The title menu puts the camera back where the title shows.
			Assert.Equal(new Vector3(0, 5.8f, -14.06f), play["Main Camera"].transform.position);
		}
	}

	[Fact]
	public void BannerShowsInARoundAndTheFullscreenAdAfterEveryThirdDeath()
	{
		using (Play play = new Play(0)) {
			Assert.Contains("[ad] banner loaded", play.Log);
			StartRound(play);
			Assert.Contains("[ad] banner shown", play.Log);
			Assert.Equal(1, Count(play, "[ad] fullscreen loaded"));
			for (int death = 1; death <= 3; death++) {
				Die(play);
				// The fullscreen ad shows only on the third death; a new one is loaded after it,
				// which makes two loads.
				Assert.Equal(death == 3 ? 1 : 0, Count(play, "[ad] fullscreen shown"));
				play.Run("tap restart");
			}
			Assert.Equal(2, Count(play, "[ad] fullscreen loaded"));
			Die(play);
			play.Run("tap titlemenu");
			Assert.Equal(2, Count(play, "[ad] banner hidden"));
		}
	}

	[Fact]
	public void SignInAtStartLeaderboardAndAchievementsByThreshold()
	{
		using (Play play = new Play(0, () => {
			PlayerPrefs.SetInt("highscore", 15000);
			PlayerPrefs.SetInt("pipescore", 99);
			PlayerPrefs.SetInt("oneeighties", 30);
			PlayerPrefs.SetInt("round", 100);
			PlayerPrefs.SetFloat("longestRound", 119);
			PlayerPrefs.SetInt("storyProgress", 2);
		})) {
			Assert.Contains("[social] signed in", play.Log);
			play.Run("tap online", "tap leader");
			Assert.Contains("[social] leaderboard: YOUR_LEADERBOARD_ID 15000", play.Log);
			play.Run("tap medals");
			string shown = play.Log.Split('\n').Last(l => l.StartsWith("[social] achievements:"));
			// Each saved value reaches the medals listed; storyProgress 2 gives STORY1 and STORY2.
			string[] expected = { "SCORE1", "SCORE2", "PIPE1", "ONEEIGHTY1", "ONEEIGHTY2", "PLAYTIME1", "ROUND1", "STORY1", "STORY2" };
			// Substring(23) removes the "[social] achievements: " prefix, and both sides are
			// sorted so order does not matter.
			Assert.Equal(expected.Select(e => "YOUR_" + e + "_ACHIEVEMENT_ID 100").OrderBy(e => e), shown.Substring(23).Split(", ").OrderBy(e => e));
		}
	}

	[Fact]
	public void AfterLogoutARoundReportsNothingAndMedalsSignInAgain()
	{
		using (Play play = new Play(0, () => PlayerPrefs.SetInt("highscore", 5000))) {
			play.Run("tap online", "tap logout", "tap onlineback");
			Assert.Contains("[social] signed out", play.Log);
			StartRound(play);
			Die(play);
			// While signed out, the round's end reports no achievement.
			Assert.DoesNotContain("[social] achievement", play.Log);
			play.Run("tap titlemenu", "tap online", "tap medals");
			// Medals signs in again, and the high score's SCORE1 is then reported.
			Assert.Equal(2, Count(play, "[social] signed in"));
			Assert.Contains("[social] achievement YOUR_SCORE1_ACHIEVEMENT_ID 100", play.Log);
		}
	}

	[Fact]
	public void StatsShowTheSavedTotalsAndHomeGoesBackToTheTitle()
	{
		using (Play play = new Play(0)) {
			StartRound(play);
			play.Run("turn player 100", "turn player 100");
			Die(play);
			play.Run("tap restart", "turn player 100", "turn player 100");
			Die(play);
			play.Run("tap titlemenu", "tap settings", "tap stats", "wait 0.1");
			string[] shown = GUI.lastFrame.Where(d => d.kind == "Label").Select(d => d.text).ToArray();
			// Counts show the best of one round and Rounds the total: two rounds with one 180 each
			// give 180s 1 and Rounds 2.
			string[] expected = { "Best score", "50", "Pipes", "0", "180s", "1", "270s", "0", "360s", "0", "Rounds", "2",
				"Time played", "2 s", "Longest round", "1 s" };
			Assert.Equal(expected, shown);
			play.Run("tap pauseButton", "tap home", "wait 0.1");
			// Home loads level 0 again, the second load in the log.
			Assert.Equal(2, Count(play, "[level] 0"));
		}
	}

	[Fact]
	public void GroundAndCloudsScrollAndComeBackTheLightTurnsAndMusicFadesIn()
	{
		using (Play play = new Play(0)) {
			Transform tile = play["lvlTile"].transform, cloud = play["cloud"].transform;
			Quaternion turn = play["light"].transform.rotation;
			// The ground tile scrolls left and jumps back past 9.
			play.Until(() => tile.position.x > -10 && tile.position.x < -5, 8);
			play.Until(() => tile.position.x > 9, 2);
			Assert.True(Quaternion.Angle(turn, play["light"].transform.rotation) > 1);
			play.Until(() => cloud.position.x < -14, 20);
			// The cloud comes back from below -14 to past 19 within one second.
			play.Until(() => cloud.position.x > 19, 1);
			// By then the music has faded in to a volume of about 1.
			Assert.Equal(1, play["music"].audio.volume, 1);
		}
	}
}
