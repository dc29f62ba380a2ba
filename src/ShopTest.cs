/*
 * Test screen for the Soomla store. Start initializes the store with the SmashItem catalogue,
 * starts the in-app billing service in the background and subscribes to purchase and balance
 * events. The Buy methods request the 7, 40 or 100 packs with matching payload strings, and
 * OnApplicationQuit stops the billing service.
 */
using UnityEngine;
using Soomla.Store;
using UnityEngine.UI;

public class ShopTest : MonoBehaviour {

	SmashCnt smashCnt;
	public Text text;

	// Use this for initialization
	void Start () {
	
		SoomlaStore.Initialize(new SmashItem());
		SoomlaStore.StartIabServiceInBg();
		StoreEvents.OnItemPurchased += OnItemPurchased;
		StoreEvents.OnGoodBalanceChanged += OnGoodBalanceChanged;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnItemPurchased(PurchasableVirtualItem pvi,string payload){
		string ItemId = pvi.ItemId;

		print("purchased " + ItemId);

		// Both event handlers refresh the label from the stored balance of SMASH_ITEM_ID rather
		// than from the event arguments, so the label shows whatever the inventory holds after the
		// change.
		text.text = "amout :: " + StoreInventory.GetItemBalance("SMASH_ITEM_ID");
	}

	private void OnGoodBalanceChanged(VirtualGood arg1, int arg2, int amount) {
		print("OnGoodBalanceChanged " + amount);
		text.text = "amout :: " + StoreInventory.GetItemBalance("SMASH_ITEM_ID");
	}


	void OnApplicationQuit() {
		SoomlaStore.StopIabServiceInBg();
	}

	public void Buy7(){
		StoreInventory.BuyItem(SmashItem.SMASH_ITEM_7.ItemId, "smash_7");
	}
	public void Buy40(){
		StoreInventory.BuyItem(SmashItem.SMASH_ITEM_40.ItemId, "smash_40");
	}
	public void Buy100(){
		StoreInventory.BuyItem(SmashItem.SMASH_ITEM_100.ItemId, "smash_100");
	}
}
