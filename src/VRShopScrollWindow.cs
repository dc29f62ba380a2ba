/*
 * Shop list that ignores navigation and selection while buyer.enable is false; selecting buys the
 * item at the cursor index and closes the window.
 */
using UnityEngine;
using Soomla.Store;

public class VRShopScrollWindow : VRScrollWindow {
	
	public VRItemBuyer buyer;
	
	public override void ProcDown ()
	{
		if(buyer.enable){
			base.ProcDown();
		}
	}
	
	public override void ProcUp ()
	{
		if(buyer.enable){
			base.ProcUp();
		}
	}

	/// <summary>
	/// This hides the base Select rather than overriding it, so calls made inside VRScrollWindow
	/// skip the buyer.enable check.
	/// </summary>
	protected void Select(int id){
		if(buyer.enable){
			base.Select(id);
		}
	}
	
	void Start(){
		this.isEdgeWidget = true;
	}
	
	public override void ProcSelect ()
	{
		if(buyer.enable){
			
			buyer.Buy(id);
			
			closeAfterSelect = true;
			CloseWidget();
		}
	}

	public void OpenWindow(){
	}
}
