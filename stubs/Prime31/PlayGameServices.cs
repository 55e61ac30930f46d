// Stand-in for the plugin's Play Game Services leaderboards: sign-in, show and submit. A submit
// succeeds and says so through submitScoreSucceededEvent; no service is asked.
using System;
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		public static event Action<string, long> submitScoreSucceededEvent;
		public static bool isSignedIn { get; private set; }
		static bool debugLog;

		public static void enableDebugLog(bool shouldEnable) { debugLog = shouldEnable; }
		public static void authenticate() { isSignedIn = true; }
		public static void showLeaderboards() { Console.WriteLine("PlayGameServices: leaderboards shown"); }

		public static void submitScore(string leaderboardId, long score, string scoreTag)
		{
			if (debugLog) Debug.Log("submitScore " + leaderboardId + " " + score);
			if (submitScoreSucceededEvent != null) submitScoreSucceededEvent(leaderboardId, score);
		}
	}
}
