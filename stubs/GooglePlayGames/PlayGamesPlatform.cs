// Stand-in for the Play Games sign-in and leaderboard service: the service accepts every sign-in
// and keeps the best score per leaderboard in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance = new PlayGamesPlatform();
		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
		readonly Dictionary<string, long> best = new Dictionary<string, long>();

		public static PlayGamesPlatform Activate()
		{
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser
		{
			get { return user; }
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			long old;
			if (!best.TryGetValue(board, out old) || score > old)
			{
				best[board] = score;
			}
			Console.WriteLine("Play Games: score " + score + " reported to " + board);
			callback(true);
		}

		public void ShowLeaderboardUI(string board)
		{
			long score;
			Console.WriteLine("Play Games leaderboard " + board + ": " + (best.TryGetValue(board, out score) ? "1. " + user.userName + "  " + score : "no scores"));
		}
	}

	public class PlayGamesLocalUser : ILocalUser
	{
		public string userName
		{
			// The name is always "Player" here, where the real service gives the signed-in
			// account's display name.
			get { return "Player"; }
		}

		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Console.WriteLine("Play Games: signed in");
			callback(true);
		}
	}
}
