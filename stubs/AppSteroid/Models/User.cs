// Stand-in for the AppSteroid SDK's User model.
namespace Cyvanix.AppSteroid.Models
{
	public class User
	{
		public string Id;
		public string Token;
		public string Name;
	}
}
