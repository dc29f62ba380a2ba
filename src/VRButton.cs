/*
 * Base for VR menu buttons: the private on flag records which of two sprites the attached Image
 * shows, and subclasses add click behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class VRButton : MonoBehaviour {

	public VRGUIManager manager;
	public Sprite offImage;
	public Sprite onImage;
	private bool on;

	public void OnClick() {
	}
	
	public void ToggleImg() {
		Image img = this.GetComponent<Image> ();
		if (img != null) {
			if (on == true) {
				img.sprite = offImage;
			} else {
				img.sprite = onImage;
			}
			on = !on;
		}
	}

	public void ShowOffImg() {
		Image img = this.GetComponent<Image> ();		
		// Only acts when on, so calling it while already off changes nothing.
		if (img != null && on == true) {
			img.sprite = offImage;
			on = !on;
		}
	}
}
