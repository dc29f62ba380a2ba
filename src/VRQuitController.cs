/*
 * The enable flag and visibility switch together: while enabled the quit menu shows, the tap hint
 * hides and VRCursorController ignores input.
 */
using UnityEngine;

public class VRQuitController : MonoBehaviour {
	
	public GameObject quitMenu;
	public bool enable;
	public GameObject tapText;
	
	public void SetEnable(bool b) {
		this.enable = b;
		if (enable) {
			this.quitMenu.SetActive (true);
			this.tapText.SetActive(false);
		} else {
			this.quitMenu.SetActive (false);
			this.tapText.SetActive(true);
		}
	}
	public void QuitYes() {
		this.SetEnable (false);
		// The quit command goes out before the app exits.
		IOSProxy.SendCommand(BTCommand.createQuitCmd ());
		Application.Quit();
	}
	public void QuitNo() {
		this.SetEnable (false);
	}
}
