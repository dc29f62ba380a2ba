// Stand-in for the AppSteroid SDK's Error model.
namespace Cyvanix.AppSteroid.Models
{
	public class Error
	{
		public string Detail;

		public Error(string detail)
		{
			Detail = detail;
		}

		public override string ToString()
		{
			return "Error: " + Detail;
		}
	}
}
