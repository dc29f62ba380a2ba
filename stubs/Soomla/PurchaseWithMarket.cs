// Stand-in for the Soomla store's PurchaseWithMarket: a good sold for money through the app store.
namespace Soomla.Store
{
	public class PurchaseWithMarket
	{
		public PurchaseWithMarket(string productId, double price)
		{
		}
	}
}
