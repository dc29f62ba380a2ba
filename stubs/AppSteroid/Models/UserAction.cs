// Stand-in for the AppSteroid SDK's UserAction model.
namespace Cyvanix.AppSteroid.Models
{
	public class UserAction
	{
		public string Id;
		public FASUserAction.Type type;
		public string ChosenComponentForSharing;
		internal User user;

		public override string ToString()
		{
			return type + " " + Id;
		}
	}
}
