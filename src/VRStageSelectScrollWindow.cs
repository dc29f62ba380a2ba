/*
 * Stage list where entries 0, 1 and 2 switch the background to gym, forest or ground, after which
 * the window closes.
 */
using UnityEngine;
using Soomla.Store;

public class VRStageSelectScrollWindow :VRScrollWindow {

	public BackGroundSwitch backgroundSwitch;

	void Start(){
		this.isEdgeWidget = true;
	}
	
	public override void ProcSelect ()
	{
		switch(id){
		case 0:
			backgroundSwitch.OnGymButtonClick();
			break;
		case 1:
			backgroundSwitch.OnForestButtonClick();
			break;
		case 2:
			backgroundSwitch.OnGroundButtonClick();
			break;
		}
		
		closeAfterSelect = true;
		CloseWidget();
	}
}
