/*
 * Logs in as the most recently stored signed-up user, or signs up a new user whose callback then
 * logs in; after a successful login the ball state is saved and the notifications screen opens.
 */
using UnityEngine;
using System.Collections.Generic;
using Cyvanix.AppSteroid;
using Cyvanix.AppSteroid.Models;
using Cyvanix.AppSteroid.Managers;

public class VRCommunityButton : MonoBehaviour {

	public void OnClick() {
		Util.debugPrint("onBC!");
		
		List<User> signedUpUsers = FASUser.LoadSignedUpUsers();
		if (signedUpUsers.Count > 0) {
				//Log in
			User user = signedUpUsers[signedUpUsers.Count-1];
			Util.debugPrint("user name is " + user.Name + ", usercnt =" + signedUpUsers.Count);
			FASUser.LogIn(user.Id, user.Token, loginCallback);
		} else {
			//Sign up
			Util.debugPrint ("new user!");
			FASUser.SignUp (null, signUpCallback);
		}
	}
	
	/// <summary>
	/// Any error stops here, so neither the state save nor the notifications screen happens.
	/// </summary>
	void loginCallback(Error error) {
		Util.debugPrint("login callback");
		if (error != null) {
			Util.debugPrint("Sign up error." + error.Detail);
			return;
		}

		Ball_Main.instance.saveState ();
		Util.debugPrint ("show gui calls!");
		FASGui.ShowGUI(FASGui.Mode.NOTIFICATIONS, string.Empty, FASGui.Mode.CLOSE, false, null);
	}
	
	void signUpCallback(User user, Error error) {
		Util.debugPrint("Sign up callback.");
		if (error != null) {
			Util.debugPrint("Sign up error.");
			return;
		} else {
			Util.debugPrint("login start!");
			FASUser.LogIn(user.Id, user.Token, loginCallback);
		}
	}
}
