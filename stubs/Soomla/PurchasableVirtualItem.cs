// Stand-in for the Soomla store's PurchasableVirtualItem: an item with its id.
namespace Soomla.Store
{
	public class PurchasableVirtualItem
	{
		public string ItemId;

		public PurchasableVirtualItem(string itemId)
		{
			ItemId = itemId;
		}
	}
}
