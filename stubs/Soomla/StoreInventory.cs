// Stand-in for the Soomla store's StoreInventory: balances kept in memory; the market answers unpaid unless a test sets MarketPays.
using System.Collections.Generic;

namespace Soomla.Store
{
	public static class StoreInventory
	{
		internal static Dictionary<string, int> balances = new Dictionary<string, int>();

		/// <summary>
		/// For tests only: the market takes the payment.
		/// </summary>
		public static bool MarketPays;

		public static void GiveItem(string itemId, int amount)
		{
			balances[itemId] = GetItemBalance(itemId) + amount;
			VirtualGood good;
			SoomlaStore.goods.TryGetValue(itemId, out good);
			if (StoreEvents.OnGoodBalanceChanged != null) {
				StoreEvents.OnGoodBalanceChanged(good, balances[itemId], amount);
			}
		}

		public static int GetItemBalance(string itemId)
		{
			int balance;
			return balances.TryGetValue(itemId, out balance) ? balance : 0;
		}

		public static void RefreshLocalInventory()
		{
		}

		public static void BuyItem(string itemId, string payload)
		{
			VirtualGood item = SoomlaStore.goods[itemId];
			if (StoreEvents.OnItemPurchaseStarted != null) {
				StoreEvents.OnItemPurchaseStarted(item);
			}
			if (!MarketPays) {
				return;
			}
			SingleUsePackVG pack = item as SingleUsePackVG;
			if (pack != null) {
				GiveItem(pack.GoodItemId, pack.GoodAmount);
			}
			if (StoreEvents.OnItemPurchased != null) {
				StoreEvents.OnItemPurchased(item, payload);
			}
		}
	}
}
