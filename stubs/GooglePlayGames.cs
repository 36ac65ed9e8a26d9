// Stand-in for Google Play Games (a sign-in and leaderboard service): Authenticate signs the local user in,
// ReportScore keeps the best score of a signed-in player on the named leaderboard, LoadScores answers its scores.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		private class LocalUser : ILocalUser
		{
			public string id { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				// Signs in at once as the operating-system user and always succeeds, while Google
				// Play Games signs in a Google account and can fail.
				id = Environment.UserName;
				Console.WriteLine("Play Games: signed in as " + id);
				callback(true);
			}
		}

		private class Score : IScore
		{
			public string userID { get; set; }
			public long value { get; set; }
		}

		private static Dictionary<string, List<Score>> leaderboards = new Dictionary<string, List<Score>>();
		private LocalUser user = new LocalUser();

		public ILocalUser localUser
		{
			get { return user; }
		}

		public static void Activate()
		{
			Social.Active = new PlayGamesPlatform();
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.id == null)
			{
				Console.WriteLine("Play Games: nobody is signed in");
				callback(false);
				return;
			}
			if (!leaderboards.ContainsKey(board))
			{
				leaderboards[board] = new List<Score>();
			}
			Score best = leaderboards[board].Find(s => s.userID == user.id);
			if (best == null)
			{
				leaderboards[board].Add(new Score { userID = user.id, value = score });
			}
			else
			{
				best.value = Math.Max(best.value, score);
			}
			Console.WriteLine("Play Games: " + score + " posted to " + board);
			callback(true);
		}

		public void LoadScores(string board, Action<IScore[]> callback)
		{
			List<Score> scores;
			if (!leaderboards.TryGetValue(board, out scores))
			{
				scores = new List<Score>();
			}
			foreach (Score score in scores)
			{
				Console.WriteLine("Play Games: " + score.userID + " " + score.value);
			}
			callback(scores.ToArray());
		}
	}
}
