/*
 * Sells smash packs through the Soomla store after a three-second prompt. Buy stores a pack index
 * and starts a coroutine that shows pleaseRemove, waits, hides it and buys the matching pack.
 * Start subscribes handlers to store events, and the purchase and balance handlers add smashes
 * through StorageMan.
 */
using UnityEngine;
using System.Collections;
using Soomla.Store;

public class VRItemBuyer : MonoBehaviour {

	/// <summary>
	/// Pack index set by Buy: 0 buys 7, 1 buys 40, 2 buys 100, and any other value buys nothing.
	/// </summary>
	private int id;
	public PleaseRemove pleaseRemove;
	/// <summary>
	/// Cleared by Buy and set again only after the prompt is hidden.
	/// </summary>
	public bool enable = true;

	public void BuySmash7(){
		StoreInventory.BuyItem (SmashItem.SMASH_ITEM_7.ItemId , "smash_7");
	}

	public void BuySmash40(){
		StoreInventory.BuyItem (SmashItem.SMASH_ITEM_40.ItemId, "smash_40");
	}

	public void BuySmash100(){
		StoreInventory.BuyItem (SmashItem.SMASH_ITEM_100.ItemId, "smash_100");
	}

	IEnumerator ShowPleaseRemove(){

		print("Start ShowPlaaseRemove");
		
		pleaseRemove.Show ();
		yield return new WaitForSeconds (3);

		print ("End Wait");
		
		pleaseRemove.Hide ();

		enable = true;
		
		// id is read after the wait, so a Buy call made during those three seconds changes which
		// pack is bought.
		switch (id) {
			case 0:
				BuySmash7();
				break;
			case 1:
				BuySmash40();
				break;
			case 2:
				BuySmash100();
				break;

		}
		print ("End ShowPlaaseRemove");
		
	}
	public void Buy(int id){
		enable = false;
		this.id = id;
		StartCoroutine ("ShowPleaseRemove");
	}

	public void OnItemPurchased(PurchasableVirtualItem pvi, string payload) {

		string itemId = pvi.ItemId;

		MonoBehaviour.print ("purchased "+ itemId);

		if (itemId.Equals (SmashItem.SMASH_ITEM_7)) {
						StorageMan.IncreaseSmashRest (7);
		}else if(itemId.Equals (SmashItem.SMASH_ITEM_40)){
			StorageMan.IncreaseSmashRest(40);
		}else if(itemId.Equals(SmashItem.SMASH_ITEM_100)){
			StorageMan.IncreaseSmashRest(100);
		}
	}

	public void onMarketRefund(PurchasableVirtualItem pvi) {

	}

	void OnGoodBalanceChanged(VirtualGood arg1 , int arg2 , int amount){
		MonoBehaviour.print ("OnGoodBalanceChanged " + amount);
		// The event's amount is added unchanged.
		StorageMan.IncreaseSmashRest (amount);

	}

	void OnItemPurchaseStarted (PurchasableVirtualItem obj){
		MonoBehaviour.print ("purchase start ::" + obj.ItemId);
	}

	// Use this for initialization
	void Start () {

		StoreEvents.OnItemPurchased += OnItemPurchased;
		StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
		StoreEvents.OnGoodBalanceChanged += OnGoodBalanceChanged;
		StoreEvents.OnMarketRefund += onMarketRefund;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
