// Stand-in for the Soomla store's SoomlaStore, a billing service: it registers the game's goods; no app store is reached.
using System.Collections.Generic;

namespace Soomla.Store
{
	public static class SoomlaStore
	{
		internal static Dictionary<string, VirtualGood> goods = new Dictionary<string, VirtualGood>();

		public static void Initialize(IStoreAssets assets)
		{
			foreach (VirtualGood good in assets.GetGoods()) {
				goods[good.ItemId] = good;
			}
			if (StoreEvents.OnSoomlaStoreInitialized != null) {
				StoreEvents.OnSoomlaStoreInitialized();
			}
		}

		public static void StartIabServiceInBg()
		{
		}

		public static void StopIabServiceInBg()
		{
		}

		/// <summary>
		/// The host's: no goods, balances or handlers, and a market that doesn't pay.
		/// </summary>
		public static void Reset()
		{
			goods.Clear();
			StoreInventory.balances.Clear();
			StoreInventory.MarketPays = false;
			StoreEvents.OnSoomlaStoreInitialized = null;
			StoreEvents.OnGoodBalanceChanged = null;
			StoreEvents.OnItemPurchaseStarted = null;
			StoreEvents.OnItemPurchased = null;
			StoreEvents.OnMarketRefund = null;
		}
	}
}
