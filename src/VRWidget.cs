/*
 * Base for VR menu widgets: subclasses supply select, up, down and focus handling, while back and
 * close both just deactivate the widget's GameObject.
 */
using UnityEngine;

public abstract class VRWidget : MonoBehaviour {
	public VRWidget Parent;
	public bool isEdgeWidget;
	public bool closeAfterSelect;
	
	public abstract void  ProcSelect();
	public abstract void  ProcUp();
	public abstract void  ProcDown();
	public abstract void  SetFocus();

	public void ProcBack(){
		this.gameObject.SetActive(false);
	}

	public void CloseWidget(){
		this.gameObject.SetActive(false);
	}
}
