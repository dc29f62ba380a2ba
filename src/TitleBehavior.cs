/*
 * Drives the title screen. The table (server) and racket (client) buttons start address discovery
 * over the local network, and the found opponent's endpoint goes into Constants before the next
 * scene loads. Both paths arm a shared countdown that Update runs down; when it expires, Update
 * enables the error dialog, shuts down the address listeners and restores the first menu half a
 * second later. Other buttons log in or sign up before online matchmaking, open the shop or start
 * offline play.
 */
using UnityEngine;
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Cyvanix.AppSteroid;
using Cyvanix.AppSteroid.Models;

public class TitleBehavior : MonoBehaviour {

	private GameObject btnRacket;
	private GameObject btnTable;
	private GameObject btn1PPlay;
	private GameObject btn2PPlay;
	public ConnectionTexture connectionTex;
	public GameObject formerui;
	public GameObject latterui;
	public IPAdrResponder ipadrResponder;
	public Explorer explorer;
	public IPAdrReceiver ipadrReceiver;
	public NetworkConnectByMatchMaking matchMaking;
	public ConnectionErrorDialog dialog;
	public GameObject vrShopMenu;

	/// <summary>
	/// Seconds left before a connection attempt is abandoned; it only counts down while startTimer
	/// has set timeoutFlag.
	/// </summary>
	private float timeout;
	private bool timeoutFlag = false;
	public float timeoutValue = 15f;

	// Use this for initialization
	void Start () {
		// -1 is Unity's never-sleep value, so the screen stays on.
		Screen.sleepTimeout = -1;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Screen.fullScreen = true;
		btnRacket = GameObject.Find ("ButtonClient");
		btnTable = GameObject.Find ("ButtonServer");
		btn1PPlay = GameObject.Find ("Button1PPlay");
		btn2PPlay = GameObject.Find ("Button2PPlay");
		formerui.SetActive (true);
		latterui.SetActive (false);
	}

	/// <summary>
	/// Started from Update after a timeout; the half-second wait delays the return to the first
	/// menu and the selection prompt.
	/// </summary>
	IEnumerator ResetUI() {
		yield return new WaitForSeconds (0.5f);
		Debug.Log ("backFirstUI();  start ");
		backFirstUI (String.Empty);
		connectionTex.PleaseSelect ();
		Debug.Log ("backFirstUI();  end ");
	}

	void Update() {
		if (timeoutFlag == true) {
			this.timeout -= Time.deltaTime;

			// With the default 15, this fires on the first frame after about 15 s of frame time;
			// the flag is cleared here so the reset runs once per attempt.
			if (this.timeout < 0f) {
				this.timeout = timeoutValue;   // resets the timer/
				timeoutFlag = false;
				StartCoroutine("ResetUI");
				this.dialog.SetEnable(true);
				if(ipadrReceiver != null) {
					ipadrReceiver.shutdown();
				}
				if(ipadrResponder != null) {
					ipadrResponder.shutdown();
				}
			}
		}
	}

	public void backFirstUI(string message) {
		this.formerui.SetActive (true);
		this.latterui.SetActive (false);
	}

	private void onSetupDone(string message) {
		this.formerui.SetActive (false);
		this.latterui.SetActive (true);
	}

	public void onClickServerBtn() {
		// Only local-area reachability continues; no network or carrier data enables the error
		// dialog instead.
		switch (Application.internetReachability) {
		case NetworkReachability.NotReachable:
		case NetworkReachability.ReachableViaCarrierDataNetwork:
			dialog.SetEnable(true);
			break;
		case NetworkReachability.ReachableViaLocalAreaNetwork:
			// A press while the error dialog is enabled is ignored.
			if(dialog.enable == false) {
				latterui.SetActive (false);
				formerui.SetActive (false);
				IOSProxy.StartServer ();
				this.connectionTex.Connecting ();
				// Fires once a racket's address arrives; the empty message makes goNextStage load
				// mainStage in offline mode.
				this.ipadrResponder.StartIPAdrResponder (delegate(IPEndPoint racketip) {
					Debug.Log ("racketip ip = " + racketip);
					Constants.opponentip = racketip;
					this.goNextStage (String.Empty);
				});
				startTimer ();
			}
			break;
		}
	}

	public void startTimer(){
		this.timeoutFlag = true;
		this.timeout = timeoutValue;   // resets the timer/
	}

	public void onClickClientBtn() {

		// Returns until the store plugin is initialised, because the gift and the balance below
		// use its inventory.
		if (!SoomlaInitializer.initialized) {
			return;
		}

		// A first-launch value of 1 grants three smash items before connecting.
		int firstTimeInvoke = StorageMan.GetFirstTimeInvoke ();
		if (firstTimeInvoke == 1) {
			//Give welcome gift
			Soomla.Store.StoreInventory.GiveItem("SMASH_ITEM_ID", 3);
			Soomla.Store.StoreInventory.RefreshLocalInventory();
		}

		switch (Application.internetReachability) {
		case NetworkReachability.NotReachable:
		case NetworkReachability.ReachableViaCarrierDataNetwork:
			dialog.SetEnable(true);
			break;
		case NetworkReachability.ReachableViaLocalAreaNetwork:
			if(dialog.enable == false) {
				formerui.SetActive (false);
				latterui.SetActive (false);
				this.connectionTex.Connecting ();
				IOSProxy.StartSearchServer ();
				this.explorer.SendExplore ();
				// On reply the table's address is kept but given the fixed racket port, a UDP
				// client is bound to that same local port, then login and the current smash
				// balance are sent before the racket scene loads.
				ipadrReceiver.StartIPAdrReceiver (delegate(IPEndPoint tableip) {
					Debug.Log ("tableip = " + tableip);
					Constants.opponentip = tableip;
					Constants.opponentip.Port = Constants.RACK_COMM_PORT;
					Constants.commUdpClient = new UdpClient (Constants.RACK_COMM_PORT);
					//send login command
					IOSProxy.SendCommand (BTCommand.createLoginCmd ());
					//send NotifySmashCntCmd
					string itemId = "SMASH_ITEM_ID";
					int currentBalance = Soomla.Store.StoreInventory.GetItemBalance(itemId);
					IOSProxy.SendCommand (BTCommand.createNotifySmashCntCmd (currentBalance));
					this.goRacketStage (String.Empty);
				});
				startTimer ();
			}
			break;
		}
	}

	public void setServerIP(string ip) {
		Debug.Log ("server ip = " + ip);
		Constants.serverip = ip;
	}

	/// <summary>
	/// Only the exact strings true and false mean online play, with true making this device the
	/// server; anything else, such as the empty string from the 1P button, selects offline mode.
	/// </summary>
	public void goNextStage(string message) {
		if (message.Equals ("true") || message.Equals ("false")) {
			Util.debugPrint("----- ONLINE MODE -----!!!");
			Constants.IS_ONLINE = true;
			if(message.Equals ("true")) {
				Constants.iamSrv = true;
			}else {
				Constants.iamSrv = false;
			}
		} else {
			Util.debugPrint("----- OFFLINE MODE -----!!!");
			Constants.IS_ONLINE = false;
		}
		Application.LoadLevel ("mainStage");
	}

	public void goRacketStage(string message) {
		Application.LoadLevel ("racket");
	}

	public void onClick1PPlayBtn() {
		this.goNextStage (String.Empty);
	}

	public void onButtonClick() {
		if (!dialog.enable) {
			Util.debugPrint("onBC!");
		
			// Logs in as the last stored signed-up user; with none stored it signs up,
			// signUpCallback then logs in, and a successful login starts matchmaking.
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
	}

	void loginCallback(Error error) {
		Util.debugPrint("login callback");
		if (error != null) {
			Debug.LogError("Sign up error." + error.Detail);
			return;
		}

		//I am ready to play this game.
		matchMaking.StartMatching ();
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

	public void onClickOnlinePlayBtn() {
		onButtonClick ();
	}

	public void onClick2PPlayBtn() {
		IOSProxy.StartBattleSearchServer ();
	}

	public void startBattleServer() {
		IOSProxy.StartBattleServer ();
	}

	public void onClickShopBtn() {
		if(SoomlaInitializer.initialized) {
	    	vrShopMenu.SetActive(true);
			connectionTex.Hide();
			formerui.SetActive (false);
		}else {
			Debug.Log("Soomla not initialized.");
		}
	}

	public void ReloadTitle() {
		Application.LoadLevel("title");
	}

	public void CloseShopWindow() {
		this.vrShopMenu.SetActive(false);
		this.connectionTex.PleaseSelect();
		formerui.SetActive (true);
	}

	/// <summary>
	/// Runs when a scene change destroys this object, so the listeners started here stop when
	/// mainStage or racket loads.
	/// </summary>
	void OnDestroy() {
		ipadrReceiver.shutdown ();
		explorer.shutdown ();
		ipadrResponder.shutdown ();
	}
}
