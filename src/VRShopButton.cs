/*
 * Opens the shop list, which must be a VRShopScrollWindow for the cast to succeed, then focuses it
 * and registers this button.
 */
using UnityEngine;

public class VRShopButton : VRButton {

	public VRWidget shopScrollView;

	public void OnClick(){		
		shopScrollView.gameObject.SetActive(true);
		((VRShopScrollWindow)shopScrollView).OpenWindow();
		manager.SetFocus(shopScrollView);
		manager.SetButton(this);
		ToggleImg();
	}
}
