/*
 * Opens the score view, gives it focus through the manager, registers this button and flips its
 * sprite.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class VRScoreButton : VRButton {

	public VRWidget scoreScrollView;

	public void OnClick() {
		scoreScrollView.gameObject.SetActive (true);
		manager.SetFocus (scoreScrollView);
		manager.SetButton (this);
		ToggleImg ();
	}
}
