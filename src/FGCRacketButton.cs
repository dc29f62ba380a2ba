/*
 * Starts the invitation screen unless the connection error dialog is showing. It logs in the most
 * recently signed-up user, or signs a new one up first, and then shows the invitation GUI with
 * auto-rotating orientation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Cyvanix.AppSteroid;
using Cyvanix.AppSteroid.Models;

public class FGCRacketButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public ConnectionErrorDialog dialog;
    
    public void onButtonClick() {
        if(dialog.enable) {
            return;
        }else {
            List<User> users = FASUser.LoadSignedUpUsers();
            Util.debugPrint("LoadSignedUpUsers!!!");
            if(users.Count > 0) {
                // The last entry in the list is taken as the current user; with no users the else
                // branch signs one up.
                User user = users[users.Count - 1];
                Util.debugPrint("user name is " + user.Name + ", usercnt =" + users.Count);
                FASUser.LogIn(user.Id, user.Token, loginCallback);
            }else{
                Util.debugPrint("new user!");
                FASUser.SignUp (null, signUpCallback);
            }
        }
   }

    private void loginCallback(Error error) {
        Util.debugPrint("login callback");
		if (error != null) {
			Util.debugPrint("Sign up error.");
			return;
		}
        Util.debugPrint("show gui calls!");
	    Screen.orientation = ScreenOrientation.AutoRotation;
        // No end callback is given, so the orientation is not restored here when the GUI closes.
        FASGui.ShowGUI (FASGui.Mode.INVITATION , "", FASGui.Mode.PORTRAIT, false, null);
	}
	
	private void signUpCallback (User user, Error error) 
	{
		Util.debugPrint ("Sign up callback.");
		if (error != null) 
		{
			Util.debugPrint ("Sign up error.");
			return;
		}
        Util.debugPrint("login start!");
		FASUser.LogIn (user.Id, user.Token, loginCallback);
    }
}
