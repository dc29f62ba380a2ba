// Stand-in for the AppSteroid SDK's ListMeta: the page after the one fetched, null on the last.
namespace Cyvanix.AppSteroid.Models
{
	public class ListMeta
	{
		public uint? NextPage;
	}
}
