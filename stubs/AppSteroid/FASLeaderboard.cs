// Stand-in for the AppSteroid SDK's FASLeaderboard: rankings from the scores the stand-in server holds.
using System;
using System.Collections.Generic;
using Cyvanix.AppSteroid.Managers;
using Cyvanix.AppSteroid.Models;
using UnityEngine;

namespace Cyvanix.AppSteroid
{
	public static class FASLeaderboard
	{
		/// <summary>
		/// The board's scores, highest first.
		/// </summary>
		public static void GetRanking(string leaderboardId, Action<List<Score>, Error> callback)
		{
			if (FASUser.CurrentUser == null) {
				Host.Post(() => callback(null, new Error("not logged in")));
				return;
			}
			List<Score> ranking = AppSteroidServer.scores.FindAll(s => s.leaderboardId == leaderboardId);
			ranking.Sort((a, b) => b.Value.CompareTo(a.Value));
			Host.Post(() => callback(ranking, null));
		}
	}
}
