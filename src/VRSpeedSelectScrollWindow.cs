/*
 * Speed list that maps entries 0, 1 and 2 to the very easy, easy and hard difficulty commands on
 * the GUI_Control singleton; any other index sends nothing, but the window still closes.
 */
using UnityEngine;
using Soomla.Store;

public class VRSpeedSelectScrollWindow :VRScrollWindow {
	
	void Start(){
		this.isEdgeWidget = true;
	}
	
	public override void ProcSelect ()
	{
		switch(id){
		case 0:
			GUI_Control.Instance.onReceivedSetDifficultyCommand( GUI_Control.DIFFICULTY_VERY_EASY);
			break;
		case 1:
			GUI_Control.Instance.onReceivedSetDifficultyCommand( GUI_Control.DIFFICULTY_EASY);
			break;
		case 2:
			GUI_Control.Instance.onReceivedSetDifficultyCommand( GUI_Control.DIFFICULTY_HARD);
			break;
		}
		
		closeAfterSelect = true;
		CloseWidget();
	}
}
