/*
 * Settings menu where entry 0 opens stage selection and entry 1 opens speed selection and gives it
 * focus; any selection then hides this menu.
 */
using UnityEngine;

public class VRSettingWindow : VRScrollWindow {

	public VRScrollWindow stageSelect;
	public VRScrollWindow speedSelect;
	public VRGUIManager guimanager;

	public override void ProcSelect ()
	{
		switch( id){
			case 0:
			stageSelect.gameObject.SetActive(true);
			guimanager.SetFocus(stageSelect);
			break;
			case 1:
			speedSelect.gameObject.SetActive(true);
			guimanager.SetFocus(speedSelect);
			break;
		}
		this.gameObject.SetActive(false);
	}
}
