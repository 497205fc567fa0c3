/*
 * Stand-in for the Google Play Games plugin, which signs the player in to an online service and
 * keeps their achievements and scores. Activate makes it the Social platform; Authenticate signs
 * the local player in and calls back true; SignOut signs them out; ReportProgress and ReportScore
 * keep the best value per id, call back true and print; the two UIs print what they hold.
 * Invitation and TurnBasedMatch are empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		bool signedIn;
		Dictionary<string, double> achievements = new Dictionary<string, double>();
		Dictionary<string, long> scores = new Dictionary<string, long>();

		public static PlayGamesPlatform Activate()
		{
			if (!(Social.Active is PlayGamesPlatform)) {
				Social.Active = new PlayGamesPlatform();
			}
			return (PlayGamesPlatform)Social.Active;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			Engine.Log("[social] signed in");
			callback(true);
		}

		public void SignOut()
		{
			signedIn = false;
			Engine.Log("[social] signed out");
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			double best;
			achievements.TryGetValue(achievementID, out best);
			achievements[achievementID] = Math.Max(best, progress);
			Engine.Log("[social] achievement " + achievementID + " " + progress);
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			scores[board] = scores.TryGetValue(board, out best) ? Math.Max(best, score) : score;
			Engine.Log("[social] score " + board + " " + score);
			callback(true);
		}

		public void ShowAchievementsUI()
		{
			Engine.Log("[social] achievements: " + string.Join(", ", achievements.Select(a => a.Key + " " + a.Value)));
		}

		public void ShowLeaderboardUI()
		{
			Engine.Log("[social] leaderboard: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }

	public class TurnBasedMatch { }
}
