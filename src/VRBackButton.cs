/*
 * Loads the title scene, then flips its sprite through the inherited toggle.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VRBackButton : VRButton {

	public void OnClick() {
		Application.LoadLevel ("title");
		ToggleImg ();
	}
}
