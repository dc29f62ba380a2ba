// Stand-in for the Soomla store's SingleUsePackVG: a pack that gives an amount of another good.
namespace Soomla.Store
{
	public class SingleUsePackVG : VirtualGood
	{
		public string GoodItemId;
		public int GoodAmount;

		public SingleUsePackVG(string goodItemId, int amount, string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(itemId)
		{
			GoodItemId = goodItemId;
			GoodAmount = amount;
		}
	}
}
