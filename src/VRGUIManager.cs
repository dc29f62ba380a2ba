/*
 * Routes select, back, up and down input to the focused menu widget and walks back up the widget
 * Parent chain; a non-null focus means a menu window is in control. It also plays the select sound
 * and turns Cardboard VR mode off when the setting disables it.
 */
using UnityEngine;
using System.Collections;

public class VRGUIManager : MonoBehaviour {

	public VRWidget focus;
	public GameObject vrMainMenu;
	public bool isWindowVisible;
	public AudioClip se_select;
	private AudioSource audio;
	public GameObject canvasCardboard;
	public GameObject canvasNoCardboard;
	public GameObject caradboardHead;
	public StereoController cardboardStereoController;
	public Cardboard cardboard;

	public void HideGUI() {
		this.vrMainMenu.SetActive (false);
	}

	public void PlaySelectSound() {
		this.audio.PlayOneShot (this.se_select);
	}

	public void SetFocus(VRWidget widget) {
		this.focus = widget;
		this.HideGUI ();
		this.isWindowVisible = true;
	}
	
	public void ProcSelect() {
		this.PlaySelectSound ();
		if (this.focus != null) {
			// A root or edge widget closes the window before its own select runs; closeAfterSelect
			// is a one-shot flag that also drops focus afterwards.
			if (this.focus.Parent == null || this.focus.isEdgeWidget == true) {
				this.isWindowVisible = false;
				this.HideGUI();
			}
			this.focus.ProcSelect();
			if(this.focus.closeAfterSelect) {
				this.focus.closeAfterSelect = false;
				this.focus = null;
			}
		}
	}

	public void ProcBack() {
		if (this.focus != null) {
			this.focus.ProcBack();
			if(this.focus.Parent == null) {
				this.isWindowVisible = false;
				this.focus = null;
				this.HideGUI();
			}else{
				// Moving up reactivates the parent, since a menu window such as VRMenuWindow
				// deactivates itself when it opens a child.
				this.focus = this.focus.Parent;
				this.focus.gameObject.SetActive(true);
				this.focus.SetFocus();
			}
		}		
	}

	public void ProcDown() {
		if (this.focus != null) {
			print ("Down_Man");
			this.focus.ProcDown();
		}
	}
	
	public void ProcUp() {
		if (this.focus != null) {
			print ("UP_Man");
			this.focus.ProcUp();
		}
	}

	public void HideWindow() {
		// Repeats the back step up to the root; unlike ProcBack, parents are not reactivated.
		while (this.focus != null) {
			this.focus.ProcBack();
			if(this.focus.Parent == null) {
				this.isWindowVisible = false;
				this.focus = null;
				this.HideGUI();
				break;
			}else{
				this.focus = this.focus.Parent;
				this.focus.SetFocus();
			}
		}
	}

	public void SetButton(VRButton button) {
	}

	public void ShowGUI() {
		vrMainMenu.SetActive (true);
	}

	IEnumerator SetCardboardEneble() {
		yield return new WaitForSeconds (0.5f);
		if (CardboardSetting.cardboardEnable == false) {
			cardboard.VRModeEnabled = false;
		}
	}

	void Start () {
		// PlaySelectSound needs this lookup, so it must not run before Start.
		audio = this.GetComponent<AudioSource> ();
		if (CardboardSetting.cardboardEnable == false) {
			cardboard.VRModeEnabled = false;
		}
		// VR mode is switched off now and again 0.5 s later.
		StartCoroutine (SetCardboardEneble ());
	}
}
