/*
 * Button that shows the settings list, focuses it and registers itself with the manager.
 */
using UnityEngine;

public class VRSettingsButton : VRButton {

	public VRWidget settingsScrollView;

	public void OnClick(){		
		settingsScrollView.gameObject.SetActive(true);
		manager.SetFocus(settingsScrollView);
		manager.SetButton(this);
		ToggleImg();
	}
}
