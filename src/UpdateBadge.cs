using UnityEngine;

using Cyvanix.AppSteroid;
/**
 * Shows this badge object only while the user has notifications.
 */
public class UpdateBadge : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Hidden until the asynchronous check answers, so the badge never shows in error while
		// waiting.
		gameObject.SetActive (false);
		FASGui.HasNotifcations((bool hasNotifications)=>{
			if(hasNotifications) {
				gameObject.SetActive (true);
			}else {
				gameObject.SetActive (false);
			}
		});
	}

	// Update is called once per frame
	void Update () {
	}
}
