/*
 * Acts on the inherited id of the selected entry: 0 quits, 1 to 3 open settings, scores or shop
 * and give them focus, and any id, even an unmatched one, then hides this menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Cyvanix.AppSteroid;
using Cyvanix.AppSteroid.Models;

public class VRMenuWindow : VRScrollWindow {

	public VRScrollWindow settings;
	public VRShopScrollWindow shopScrollView;
	public VRGUIManager manager;
	public VRScrollWindow scoreScrollView;
	
	public override void ProcSelect() {
		switch (id) {
		case 0:
			Application.Quit();
			break;
		case 1:
			settings.gameObject.SetActive (true);
			manager.SetFocus (settings);
			break;
		case 2:
			scoreScrollView.gameObject.SetActive (true);
			manager.SetFocus (scoreScrollView);
			break;
		case 3:
			shopScrollView.gameObject.SetActive (true);
			// The shop alone gets OpenWindow before focus.
			shopScrollView.OpenWindow();
			manager.SetFocus (shopScrollView);
			break;
		}
		this.gameObject.SetActive (false);
	}
}
