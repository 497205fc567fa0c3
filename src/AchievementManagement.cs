using UnityEngine;
using System.Timers;
using GooglePlayGames; //Google Play services API
using UnityEngine.SocialPlatforms; //API responsible for handling communication between the game and a social platform.

/*This script is for handling Google Play Services achievements. I'm using the Google Play Games plugin from
 * https://github.com/playgameservices/play-games-plugin-for-unity/releases. https://github.com/playgameservices/play-games-plugin-for-unity
 */
public class AchievementManagement
{

	//player progress keys that can be found throughout the game.
	static string storyProgress = "storyProgress";
	static string scoreKey = "highscore";
	static string pipescoreKey = "pipescore";
	static string oneeightyKey = "oneeighties";
	static string twoseventyKey = "twoseventies";
	static string threesixtyKey = "threesixties";
	static string googleKey = "google";
	static string roundKey = "round";
	static string timeRoundKey = "timeRound";
	static string timeKey = "time";
	static string longestRoundKey = "longestRound";

	//Google Play leaderboard ID's are located in Google Play Developer>Game details>achievements or leaderboards
	//see: https://developers.google.com/games/ and https://developers.google.com/games/services/console/enabling/
	static string leaderboardID = "YOUR_LEADERBOARD_ID";

	//Google Play story achievement ID's
	static string story1ID = "YOUR_STORY1_ACHIEVEMENT_ID";
	static string story2ID = "YOUR_STORY2_ACHIEVEMENT_ID";
	static string story3ID = "YOUR_STORY3_ACHIEVEMENT_ID";
	static string story4ID = "YOUR_STORY4_ACHIEVEMENT_ID";
	static string story5ID = "YOUR_STORY5_ACHIEVEMENT_ID";
	static string story6ID = "YOUR_STORY6_ACHIEVEMENT_ID";
	static string story7ID = "YOUR_STORY7_ACHIEVEMENT_ID";
	static string story8ID = "YOUR_STORY8_ACHIEVEMENT_ID";
	static string story9ID = "YOUR_STORY9_ACHIEVEMENT_ID";

	//Google Play score achievement ID's
	static string score1ID = "YOUR_SCORE1_ACHIEVEMENT_ID";
	static string score2ID = "YOUR_SCORE2_ACHIEVEMENT_ID";
	static string score3ID = "YOUR_SCORE3_ACHIEVEMENT_ID";
	
	//Google Play score with pipecrash achievement ID's
	static string pipe1ID = "YOUR_PIPE1_ACHIEVEMENT_ID";
	static string pipe2ID = "YOUR_PIPE2_ACHIEVEMENT_ID";
	static string pipe3ID = "YOUR_PIPE3_ACHIEVEMENT_ID";

	//Google Play 180 achievement ID's
	static string oneeighty1ID = "YOUR_ONEEIGHTY1_ACHIEVEMENT_ID";
	static string oneeighty2ID = "YOUR_ONEEIGHTY2_ACHIEVEMENT_ID";
	static string oneeighty3ID = "YOUR_ONEEIGHTY3_ACHIEVEMENT_ID";

	//Google Play 270 achievement ID's
	static string twoseventy1ID = "YOUR_TWOSEVENTY1_ACHIEVEMENT_ID";
	static string twoseventy2ID = "YOUR_TWOSEVENTY2_ACHIEVEMENT_ID";
	static string twoseventy3ID = "YOUR_TWOSEVENTY3_ACHIEVEMENT_ID";
	
	//Google Play 360 achievement ID's
	static string threesixty1ID = "YOUR_THREESIXTY1_ACHIEVEMENT_ID";
	static string threesixty2ID = "YOUR_THREESIXTY2_ACHIEVEMENT_ID";
	static string threesixty3ID = "YOUR_THREESIXTY3_ACHIEVEMENT_ID";

	//Google Play playtime achievement ID's
	static string playtime1ID = "YOUR_PLAYTIME1_ACHIEVEMENT_ID";
	static string playtime2ID = "YOUR_PLAYTIME2_ACHIEVEMENT_ID";
	static string playtime3ID = "YOUR_PLAYTIME3_ACHIEVEMENT_ID";

	//Google Play round achievement ID's
	static string round1ID = "YOUR_ROUND1_ACHIEVEMENT_ID";
	static string round2ID = "YOUR_ROUND2_ACHIEVEMENT_ID";
	static string round3ID = "YOUR_ROUND3_ACHIEVEMENT_ID";

	//This method checks all achievements. Except story. We call this method when opening this screen in case we have an internet
	//connection but were unsuccessful to achieve something.
	public static void CheckAllAchievements()
	{
		if(Social.localUser.authenticated && PlayerPrefs.HasKey(scoreKey))
		{
			CheckScoreAchievements();
			CheckPipeAchievements();
			Check180Achievements();
			Check270Achievements();
			Check360Achievements();
			CheckTimeAchievements();
			CheckRoundAchievements();
		}
	}

	//story progress achievements.
	public static void CheckStoryAchievements()
	{
		if(PlayerPrefs.HasKey(storyProgress))
		{
			switch(PlayerPrefs.GetInt(storyProgress))
			{
				case 1:
				Social.ReportProgress(story1ID, 100, result =>
				{});
				break;
				case 2:
				Social.ReportProgress(story1ID, 100, result =>
				{});
				Social.ReportProgress(story2ID, 100, result =>
				{});
				break;
				case 3:
				Social.ReportProgress(story1ID, 100, result =>
				{});
				Social.ReportProgress(story2ID, 100, result =>
				{});
				Social.ReportProgress(story3ID, 100, result =>
  				{});
				break;
				case 4:
				Social.ReportProgress(story1ID, 100, result =>
				{});
				Social.ReportProgress(story2ID, 100, result =>
				{});
				Social.ReportProgress(story3ID, 100, result =>
				{});
				Social.ReportProgress(story4ID, 100, result =>
				{});
				break;
				case 5:
				Social.ReportProgress(story1ID, 100, result =>
				{});
				Social.ReportProgress(story2ID, 100, result =>
				{});
				Social.ReportProgress(story3ID, 100, result =>
				{});
				Social.ReportProgress(story4ID, 100, result =>
				{});
				Social.ReportProgress(story5ID, 100, result =>
				{});
				break;
				case 6:
				Social.ReportProgress(story1ID, 100, result =>
				{});
				Social.ReportProgress(story2ID, 100, result =>
				{});
				Social.ReportProgress(story3ID, 100, result =>
				{});
				Social.ReportProgress(story4ID, 100, result =>
				{});
				Social.ReportProgress(story5ID, 100, result =>
				{});
				Social.ReportProgress(story6ID, 100, result =>
				{});
				break;
				case 7:
				Social.ReportProgress(story1ID, 100, result =>
				{});
				Social.ReportProgress(story2ID, 100, result =>
				{});
				Social.ReportProgress(story3ID, 100, result =>
				{});
				Social.ReportProgress(story4ID, 100, result =>
				{});
				Social.ReportProgress(story5ID, 100, result =>
				{});
				Social.ReportProgress(story6ID, 100, result =>
				{});
				Social.ReportProgress(story7ID, 100, result =>
				{});
				break;
			}

			if(PlayerPrefs.HasKey("finishedStory") && PlayerPrefs.GetInt("finishedStory") == 1)
			{
				Social.ReportProgress(story8ID, 100, result =>
				{});
				Social.ReportProgress(story9ID, 100, result =>
				{});
				Social.ReportProgress(story1ID, 100, result =>
				{});
				Social.ReportProgress(story2ID, 100, result =>
				{});
				Social.ReportProgress(story3ID, 100, result =>
				{});
				Social.ReportProgress(story4ID, 100, result =>
				{});
				Social.ReportProgress(story5ID, 100, result =>
				{});
				Social.ReportProgress(story6ID, 100, result =>
				{});
				Social.ReportProgress(story7ID, 100, result =>
				{});
			}
		}
	}

	//score achievements.
	public static void CheckScoreAchievements()
	{
		if(PlayerPrefs.GetInt(scoreKey) >= 5000)
		{
			Social.ReportProgress(score1ID, 100, result =>
			{});
		}
		if(PlayerPrefs.GetInt(scoreKey) >= 15000)
		{
			Social.ReportProgress(score2ID, 100, result =>
			{});
		}
		if(PlayerPrefs.GetInt(scoreKey) >= 30000)
		{
			Social.ReportProgress(score3ID, 100, result =>
			{});
		}
	}

	//pipe score achievements.
	public static void CheckPipeAchievements()
	{
		if(PlayerPrefs.GetInt(pipescoreKey) >= 50)
		{
			Social.ReportProgress(pipe1ID, 100, result =>
			{});
		}
		if(PlayerPrefs.GetInt(pipescoreKey) >= 100)
		{
			Social.ReportProgress(pipe2ID, 100, result =>
			{});
		}
		if(PlayerPrefs.GetInt(pipescoreKey) >= 200)
		{
			Social.ReportProgress(pipe3ID, 100, result =>
			{});
		}
	}

	//180 achievements.
	public static void Check180Achievements()
	{
		if(PlayerPrefs.GetInt(oneeightyKey) >= 10)
		{
			Social.ReportProgress(oneeighty1ID, 100, result =>
			{});
		}
		if(PlayerPrefs.GetInt(oneeightyKey) >= 30)
		{
			Social.ReportProgress(oneeighty2ID, 100, result =>
			{});
		}
		if(PlayerPrefs.GetInt(oneeightyKey) >= 50)
		{
			Social.ReportProgress(oneeighty3ID, 100, result =>
			{});
		}
	}

	//270 achievements.
	public static void Check270Achievements()
	{
		if(PlayerPrefs.GetInt(twoseventyKey) >= 10)
		{
			Social.ReportProgress(twoseventy1ID, 100, result =>
			{});
		}
		if(PlayerPrefs.GetInt(twoseventyKey) >= 20)
		{
			Social.ReportProgress(twoseventy2ID, 100, result =>
			{});
		}
		if(PlayerPrefs.GetInt(twoseventyKey) >= 30)
		{
			Social.ReportProgress(twoseventy3ID, 100, result =>
			{});
		}
	}

	//360 achievements.
	public static void Check360Achievements()
	{
		if(PlayerPrefs.GetInt(threesixtyKey) >= 5)
		{
			Social.ReportProgress(threesixty1ID, 100, result =>
			{});
		}
		if(PlayerPrefs.GetInt(threesixtyKey) >= 10)
		{
			Social.ReportProgress(threesixty2ID, 100, result =>
			{});
		}
		if(PlayerPrefs.GetInt(threesixtyKey) >= 15)
		{
			Social.ReportProgress(threesixty3ID, 100, result =>
			{});
		}
	}

	//playtime achievements.
	public static void CheckTimeAchievements()
	{
		if(Mathf.RoundToInt(PlayerPrefs.GetFloat(longestRoundKey))/60f >= 1)
		{
			Social.ReportProgress(playtime1ID, 100, result =>
			{});
		}
		if(Mathf.RoundToInt(PlayerPrefs.GetFloat(longestRoundKey))/60f >= 2)
		{
			Social.ReportProgress(playtime2ID, 100, result =>
			{});
		}
		if(Mathf.RoundToInt(PlayerPrefs.GetFloat(longestRoundKey))/60f >= 3)
		{
			Social.ReportProgress(playtime3ID, 100, result =>
			{});
		}
	}

	//round achievements.
	public static void CheckRoundAchievements()
	{
		if(PlayerPrefs.GetInt(roundKey) >= 100)
		{
			Social.ReportProgress(round1ID, 100, result =>
			{});
		}
		if(PlayerPrefs.GetInt(roundKey) >= 500)
		{
			Social.ReportProgress(round2ID, 100, result =>
			{});
		}
		if(PlayerPrefs.GetInt(roundKey) >= 1000)
		{
			Social.ReportProgress(round3ID, 100, result =>
			{});
		}
	}

	//This method will allow us to signin to google play on an android device.
	public static void ActivateGooglePlay()
	{
		//Activates the Google Play Games platform
		PlayGamesPlatform.Activate();
	}

	//This method is called when we want to login without seeing any achievements/leaderboards.
	public static void BeSocial()
	{
		//We call the user authenticaion method from our local user.
		Social.localUser.Authenticate((bool success) => 
		{
			if(success)
			{
			}									
		});
	}

	//This method is called when the player wants to sign out of Google Play.
	public static void SignOut()
	{
		((PlayGamesPlatform) Social.Active).SignOut();
	}

	//We call this method when a user wants access to an authentication method outside of the
	//achievement/leaderboard screen.
	public static bool UserAuthenticated()
	{
		return Social.localUser.authenticated;
	}

	//We call this method when reporting our score as achievements are updated.
	public static void ReportScore()
	{
		//If we are authenticated we access our social functions to report our score to the leaderboard.
		if(Social.localUser.authenticated)
		{
			Social.ReportScore(PlayerPrefs.GetInt(scoreKey), leaderboardID, success => 
			{});
		}
	}

	//This method is used when we want, in our game, to show the online leaderboard
	public static void ShowLeaderboard()
	{
		//We check if we are authenticated.
		if(!Social.localUser.authenticated)
		{
			//If we are not we try to login, and show the leaderboard once we are.
			Social.localUser.Authenticate((bool success) => { if(success) ShowLeaderboard(); });
			return;
		}

		//For some reason it was not reporting my score if it was low
		//if the player has a highscore it will always report it
		//when trying to view the leaderboard.
		if(PlayerPrefs.HasKey(scoreKey))
		{
			Social.ReportScore(PlayerPrefs.GetInt(scoreKey), leaderboardID, success => 
			                   {});
		}
		//Shows the Google Play leaderboard
		Social.ShowLeaderboardUI();
	}

	//This method is used when we want, in our game, to show the online achievements.
	public static void ShowAchievements()
	{
		//We check if we are authenticated.
		if(!Social.localUser.authenticated)
		{
			//If we are not we try to login, and show the achievements once we are.
			Social.localUser.Authenticate((bool success) => { if(success) ShowAchievements(); });
			return;
		}
		//We check all the achievements.
		CheckAllAchievements();
		//We check all the story achievements (this is not included in the check all method)
		CheckStoryAchievements();
		//Shows Google Play achievements
		Social.ShowAchievementsUI();
	}
}
