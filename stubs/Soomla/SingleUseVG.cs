// Stand-in for the Soomla store's SingleUseVG: a good whose balance counts units.
namespace Soomla.Store
{
	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(itemId)
		{
		}
	}
}
