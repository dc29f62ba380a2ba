// Stand-in for the AppSteroid SDK's Score model.
namespace Cyvanix.AppSteroid.Models
{
	public class Score
	{
		public User User;
		public int Value;
		internal string leaderboardId;
	}
}
