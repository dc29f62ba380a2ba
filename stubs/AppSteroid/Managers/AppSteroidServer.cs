// Stand-in for the AppSteroid sign-in and social server, and for the game server's matchmaking: state kept in memory.
using System.Collections.Generic;
using Cyvanix.AppSteroid.Models;
using Cyvanix.AppSteroid.SampleGame;

namespace Cyvanix.AppSteroid.Managers
{
	public static class AppSteroidServer
	{
		internal static List<User> users = new List<User>();
		internal static List<User> saved = new List<User>();
		internal static User loggedIn;
		internal static List<Score> scores = new List<Score>();
		internal static HashSet<string> notified = new HashSet<string>();
		internal static List<UserAction> actions = new List<UserAction>();
		internal static GUIScreen shown;
		private static NetworkHostInformation waitingHost;
		private static int lastId;

		internal static string NewId()
		{
			return (++lastId).ToString();
		}

		public static void AddScore(string leaderboardId, User user, int value)
		{
			scores.Add(new Score { leaderboardId = leaderboardId, User = user, Value = value });
		}

		public static void AddNotification(User user)
		{
			notified.Add(user.Id);
		}

		public static void AddUserAction(User user, FASUserAction.Type type, string chosenComponentForSharing)
		{
			actions.Add(new UserAction { Id = NewId(), user = user, type = type, ChosenComponentForSharing = chosenComponentForSharing });
		}

		/// <summary>
		/// The first to ask waits as the host and gets its own information; the next gets the waiting host's.
		/// </summary>
		public static NetworkHostInformation Match(NetworkHostInformation asking)
		{
			NetworkHostInformation host = waitingHost ?? asking;
			waitingHost = waitingHost == null ? asking : null;
			return host;
		}

		public static void Reset()
		{
			users.Clear();
			saved.Clear();
			loggedIn = null;
			scores.Clear();
			notified.Clear();
			actions.Clear();
			shown = null;
			waitingHost = null;
		}
	}
}
