// Sign-in stand-in: a plain replacement for the sign-in and leaderboard service (Play Games and the
// engine's Social API). Signing in always succeeds, the best reported score is kept per leaderboard id,
// and showing a leaderboard prints its id and best score.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
	public class LocalUser {
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			callback(true);
		}
	}
}

namespace UnityEngine {
	public static class Social {
		internal static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

		public static LocalUser localUser { get; private set; } = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback) {
			if (!bestScores.TryGetValue(board, out long best) || score > best) {
				bestScores[board] = score;
			}
			callback(true);
		}

		internal static void Forget() {
			bestScores.Clear();
			localUser = new LocalUser();
		}
	}
}

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public static void Activate() {}

		public void ShowLeaderboardUI(string leaderboardId) {
			Social.bestScores.TryGetValue(leaderboardId, out long best);
			Debug.Log("Leaderboard " + leaderboardId + ": best " + best);
		}
	}
}
