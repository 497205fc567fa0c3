/*
 * Stand-in for the game engine's Social API (UnityEngine.Social and UnityEngine.SocialPlatforms):
 * it hands every call to the active platform, which the sign-in stand-in in PlayGames.cs becomes.
 */
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		//The platform the calls go to; none until one is activated.
		public static ISocialPlatform Active;

		public static ILocalUser localUser { get { return Active == null ? null : Active.localUser; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (Active != null) {
				Active.ReportProgress(achievementID, progress, callback);
			}
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (Active != null) {
				Active.ReportScore(score, board, callback);
			}
		}

		public static void ShowAchievementsUI()
		{
			if (Active != null) {
				Active.ShowAchievementsUI();
			}
		}

		public static void ShowLeaderboardUI()
		{
			if (Active != null) {
				Active.ShowLeaderboardUI();
			}
		}
	}
}
