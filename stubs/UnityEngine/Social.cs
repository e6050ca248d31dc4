// Stand-in for the Unity engine's Social API and ILocalUser (a local sign-in, scores kept in memory), written from this project's calls.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		private class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			/// <summary>
			/// Signs in at once and always succeeds here, with no platform service.
			/// </summary>
			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				callback?.Invoke(true);
			}
		}

		private static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

		public static ILocalUser localUser { get; } = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (localUser.authenticated && (!scores.TryGetValue(board, out long best) || score > best))
			{
				scores[board] = score;
			}
			callback?.Invoke(localUser.authenticated);
		}

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("Leaderboard" + (scores.Count == 0 ? ": no scores" : ""));
			foreach (KeyValuePair<string, long> pair in scores)
			{
				Console.WriteLine("  " + pair.Key + " " + pair.Value);
			}
		}
	}
}
