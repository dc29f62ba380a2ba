/*
 * Opens the online ranking screen when the game state is zero. It signs up a new user and logs
 * that user in, then pauses the battle opponent and saves state. It then shows the ranking GUI out
 * of full screen and restores full screen when the GUI closes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Cyvanix.AppSteroid;
using Cyvanix.AppSteroid.Models;

public class FGCButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void onButtonClick() {
        Util.debugPrint("onBC!");
        
        if(Ball_Main.instance.gameStat == 0) {
            List<User> users = FASUser.LoadSignedUpUsers();
	        Util.debugPrint("new user!");
    		FASUser.SignUp (null, signUpCallback);
        }
    }
    private void loginCallback(Error error) {
        Util.debugPrint("login callback");
		if (error != null) {
			Util.debugPrint("Sign up error." + error.Detail);
			return;
		}

        // The pause goes out only if a battle opponent is set; SendBattleCommand drops it
        // otherwise.
        byte[] cmd = BTBattleCmd.createPauseCmd();
        IOSProxy.SendBattleCommand(cmd);

		Ball_Main.instance.saveState();

        Util.debugPrint("show gui calls!");
		Screen.fullScreen = false;
        FASGui.ShowGUI (FASGui.Mode.RANKING , "", FASGui.Mode.PORTRAIT, false, AppSteroidModalGuiEnded);
	}
	
    private void AppSteroidModalGuiEnded() {
			Screen.fullScreen = true;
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
