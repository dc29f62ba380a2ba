/*
 * Holds small support types for the game: a Soomla store asset set of smash packs, byte views over
 * ints and floats, UDP device discovery, a keep-alive timer, UI state toggles, global tuning
 * values and a randomized difficulty factory. Discovery works in three steps. Explorer broadcasts
 * datagrams to IPADR_EXP_PORT. IPAdrResponder listens on that port and replies to the sender's
 * IPADR_RESP_PORT with a length byte followed by its own IPv4 address. IPAdrReceiver listens on
 * IPADR_RESP_PORT and passes each sender's endpoint to a callback. Both listeners block on Receive
 * in a background coroutine and switch to the Unity main thread only to run the callback.
 * Constants holds the shared static values, including those ports and the broadcast address.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using CielaSpike;
using System;
using System.Text;
using System.Runtime.InteropServices;
using Soomla.Store;
using UnityEngine.UI;

// The class component of the ball

public class Ball_Main_Online : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

// The class of in-game items that can be bought in the game

public class SmashItem : IStoreAssets {
	/// <summary>
	/// These strings serve as the pack item ids. Each one is passed as the fifth argument of its
	/// pack below and listed in GENERAL_CATEGORY.
	/// </summary>
	public static string SMASH_ITEM_ID_PACK7 = "7_smash_pack";
	public static string SMASH_ITEM_ID_PACK40 = "40_smash_pack";
	public static string SMASH_ITEM_ID_PACK100 = "100_smash_pack";

	/// <summary>
	/// Market product ids that PurchaseWithMarket charges against, one per pack size.
	/// </summary>
	public static string SMASH_PACK_7_PRO_ID = "com.cyvanix.swing_table_tennis.items.special_smash.7";
	public static string SMASH_PACK_40_PRO_ID = "com.cyvanix.swing_table_tennis.items.special_smash.40";
	public static string SMASH_PACK_100_PRO_ID = "com.cyvanix.swing_table_tennis.items.special_smash.100";

	/// <summary>
	/// Every pack below names this id as the good it fills, so buying any pack adds its amount to
	/// the SMASH_1 balance.
	/// </summary>
	public const string SMASH_ITEM_ID = "SMASH_ITEM_ID";
	public const string CAT_SMASH_7 = "smash_7";
	public const string CAT_SMASH_40 = "smash_40";
	public const string CAT_SMASH_100 = "smash_100";

	// 1 smash 
	public static VirtualGood SMASH_1 = new SingleUseVG(
		// Name
		"Smash x1",
		// Description
		"Add x1 Smash chances.",
		// Item ID
		SMASH_ITEM_ID,
		// Purchase type
		new PurchaseWithMarket(SMASH_ITEM_ID, 0.99)
	);

	// 7 smash pack
	public static VirtualGood SMASH_ITEM_7 = new SingleUsePackVG(
		// item id
		SMASH_ITEM_ID,
		// 7 gives
		7,
		// Name
		"7 Special Smash",
		// Description
		"7 Special Smash",
		// Image
		SMASH_ITEM_ID_PACK7,
		// Purchase type
		new PurchaseWithMarket(SMASH_PACK_7_PRO_ID, 0.99)
	);
	// 40 smash Pack
	public static VirtualGood SMASH_ITEM_40 = new SingleUsePackVG(
		// item id
		SMASH_ITEM_ID,
		// 40 gives
		40,
		// Name
		"40 Special Smash",
		// Description
		"40 Special Smash",
		// Image
		SMASH_ITEM_ID_PACK40,
		// Purchase type
		new PurchaseWithMarket(SMASH_PACK_40_PRO_ID, 4.99)
	);

	// 100 smash pack
	public static VirtualGood SMASH_ITEM_100 = new SingleUsePackVG(
		// item id
		SMASH_ITEM_ID,
		// 100 gives
		100,
		// Name
		"100 Special Smash",
		// Description
		"100 Special Smash",
		// Image
		SMASH_ITEM_ID_PACK100,
		// Purchase type
		new PurchaseWithMarket(SMASH_PACK_100_PRO_ID, 9.99)
	);

	// Category
	public static VirtualCategory GENERAL_CATEGORY = new VirtualCategory
	(
		"General", new List<string>(new[] { SMASH_ITEM_ID,
			SMASH_ITEM_ID_PACK7, 
			SMASH_ITEM_ID_PACK40,
			SMASH_ITEM_ID_PACK100
		})
	);

	/// <summary>
	/// The store reads this number for the asset set. Changes to the goods or the category go
	/// together with a different value.
	/// </summary>
	public int GetVersion() {
		return 5;
	}

	/// <summary>
	/// No virtual currencies exist, so goods can only be bought through market purchases.
	/// </summary>
	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[] { };
	}

	/// <summary>
	/// Returns all four goods: the single-use smash and the three packs that add to its balance.
	/// </summary>
	public VirtualGood[] GetGoods() {
		return new VirtualGood[] { SMASH_1,
			SMASH_ITEM_7,
			SMASH_ITEM_40,
			SMASH_ITEM_100
		};
	}

	public VirtualCategory[] GetCategories() {
		return new[] { GENERAL_CATEGORY };
	}

	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[] { };
	}
}

/// <summary>
/// Gives reinterpreting views over one 4-byte value, so a number can be read byte by byte without
/// shifting.
/// </summary>
public class BytesDataLayout { 
	/// <summary>
	/// Explicit layout makes ival and all four byte fields share the same four bytes.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
		public class BytesAndInt {
			[FieldOffset(0)]
			public int ival;

			/// <summary>
			/// bval0 sits at the highest offset. On a little-endian device this means bval0..bval3
			/// read the int most significant byte first. For example, ival = 0x01020304 gives bval0
			/// = 0x01 and bval3 = 0x04.
			/// </summary>
			[FieldOffset(3)]
			public byte bval0;

			[FieldOffset(2)]
			public byte bval1;

			[FieldOffset(1)]
			public byte bval2;

			[FieldOffset(0)]
			public byte bval3;

		}
		/// <summary>
		/// Same overlay for a float. On a little-endian device, fval = 1.0f (bits 0x3F800000) gives
		/// bval0 = 0x3F, bval1 = 0x80, and bval2 = bval3 = 0.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		public class BytesAndFloat {
			[FieldOffset(0)]
			public float fval;

			[FieldOffset(3)]
			public byte bval0;

			[FieldOffset(2)]
			public byte bval1;

			[FieldOffset(1)]
			public byte bval2;

			[FieldOffset(0)]
			public byte bval3;

		}	
}

// The class for the function of cardboard mode of VR

public class CardboardSetting : MonoBehaviour {
	public UISprite spriteCardBoard;
	/// <summary>
	/// Static, so the setting is shared by every instance and by any code that reads it. It starts
	/// on, so the first toggle turns it off and shows "cardboard_off".
	/// </summary>
	public static bool cardboardEnable = true;

	public void OnCardboardSetting(){
		cardboardEnable = !cardboardEnable;
		if (cardboardEnable) {
			spriteCardBoard.spriteName = "cardboard_on";
		} else {
			spriteCardBoard.spriteName = "cardboard_off";
		}
	}
}

// The class for getting IP address of other's device

public class Explorer : MonoBehaviour {
	public void SendExplore(){
		// Binds the local socket to the same port it sends to. The using block closes it after the
		// last send.
		using (UdpClient s = new UdpClient (Constants.IPADR_EXP_PORT)) {
			byte[] echo = { 0x30, 0x31, 0x32, 0x33 };
			// Sends five copies, because any single UDP datagram can be lost.
			for (int i = 0; i < 5; i++) {
				Debug.Log ("send EXP.");
				// IPADR_EXP_ADDRESS defaults to the broadcast address, so every responder
				// listening on the local network gets the datagrams.
				s.Send (echo, echo.Length, Constants.IPADR_EXP_ADDRESS, Constants.IPADR_EXP_PORT);
			}
		}
	}
	
	public void shutdown(){
	}
}

// The class for getting an IP address of a midnight to unity

public class IPAdrReceiver : MonoBehaviour {
	public delegate void onTableFound(IPEndPoint ipadr);
	private UdpClient waitUdp = null;

	public void StartIPAdrReceiver (onTableFound callback){
		// StartCoroutineAsync runs the coroutine off the main thread, so the blocking Receive
		// calls do not freeze the game.
		this.StartCoroutineAsync (startReceiver (callback));
	}
	
	/// <summary>
	/// Keeps listening after each reply, so the callback can fire once per datagram and even twice
	/// for the same sender. It stops only when an empty datagram arrives or the socket is closed.
	/// </summary>
	IEnumerator startReceiver(onTableFound callback) {
		Debug.Log ("startServer.");
		this.waitUdp = new UdpClient (Constants.IPADR_RESP_PORT);
		Debug.Log ("UdpClient.");
		while (true) {
			Debug.Log ("start remoteEP.");
			IPEndPoint remoteEP = null;
			// Blocks the background thread until a datagram arrives. remoteEP is filled in with
			// the sender's address.
			byte[] rcvBytes = this.waitUdp.Receive (ref remoteEP);
			if (rcvBytes == null || rcvBytes.Length == 0)
				break;
			// Switches to the Unity main thread, so the callback can touch scene objects. JumpBack
			// then returns to the background for the next Receive.
			yield return Ninja.JumpToUnity;
			Debug.Log ("received data. from " + remoteEP.Address.ToString());
			callback (remoteEP);
			yield return Ninja.JumpBack;
		}
		this.waitUdp.Close();
		this.waitUdp = null;
	}

	/// <summary>
	/// Closing the socket from another thread is the only way out of a blocked Receive. In that
	/// case the coroutine ends with an exception instead of reaching its own Close.
	/// </summary>
	public void shutdown(){
		if (this.waitUdp != null)
			this.waitUdp.Close ();
	}
}

// The class of IP adderess responder in trackside operation mode

public class IPAdrResponder : MonoBehaviour {
	public delegate void onRacketFound(IPEndPoint ipadr);
	private UdpClient waitUdp = null;

	public void StartIPAdrResponder (onRacketFound callback){
		this.StartCoroutineAsync (startServer (callback));
	}

	/// <summary>
	/// Returns the first IPv4 address the host name resolves to. It returns an empty string if
	/// there is none.
	/// </summary>
	private string getIPAddress(){
		string localIP = string.Empty;
		IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName()); 
		foreach (IPAddress ip in host.AddressList) { 
			if (ip.AddressFamily == AddressFamily.InterNetwork) { 
				localIP = ip.ToString(); 
				break; 
			} 
		} 
		Debug.Log ("my ipadr = " + localIP);
		return localIP;
	}
	
	/// <summary>
	/// Answers the first explorer datagram, then sets runFlag to false, so the server handles
	/// exactly one request per start.
	/// </summary>
	IEnumerator startServer(onRacketFound callback) {
		bool runFlag = true;
		Debug.Log ("startServer. @" + Constants.IPADR_EXP_PORT);
		this.waitUdp = new UdpClient (Constants.IPADR_EXP_PORT);
		while (runFlag) {
			IPEndPoint remoteEP = null;
			Debug.Log ("start recv");
			byte[] rcvBytes = this.waitUdp.Receive (ref remoteEP);
			Debug.Log ("end recv");
			if (rcvBytes == null || rcvBytes.Length == 0)
				break;
			yield return Ninja.JumpToUnity;
			Debug.Log ("received data. from " + remoteEP.Address.ToString());
			// Reply layout: byte 0 holds the address length, and the ASCII address follows from
			// byte 1. Seventeen bytes fit a length byte plus the longest dotted IPv4 string of 15
			// characters.
			byte[] ipAdrNtf = new byte[17];
			ipAdrNtf [0] = (byte)getIPAddress ().Length;
			print(ipAdrNtf[0]);
			byte[] byteArray = Encoding.ASCII.GetBytes (getIPAddress ());
			for (int i = 0; i < getIPAddress().Length; i++) {
				ipAdrNtf[1 + i] = byteArray[i];
				Debug.Log(ipAdrNtf[1 + i]);
			}
			Debug.Log ("send data." + getIPAddress());
			this.waitUdp.Send(ipAdrNtf, ipAdrNtf[0] + 1, remoteEP.Address.ToString(), Constants.IPADR_RESP_PORT);
			callback (remoteEP);
			yield return Ninja.JumpBack;
			runFlag = false;
		}
		this.waitUdp.Close();
		this.waitUdp = null;
		Debug.Log ("end loop");

	}

	public void shutdown(){
		if (this.waitUdp != null)
			this.waitUdp.Close ();
	}
}

// The function of keepalive procedure for checking the connectivity between a app and a midnight 

public class KeepAlive : MonoBehaviour {
	/// <summary>
	/// Seconds per check period. Keep-alives go out every 0.75 of this, so every 2.25 s at the
	/// default of 3 s.
	/// </summary>
	public float keepAliveTimeout = 3.0f;

	private int continuous = 0;
	private float time = 0f;
	private float sendTime = 0f;
	/// <summary>
	/// Set at the end of a period and cleared by ClearKeepAliveFlag. If it is still set when the
	/// next period ends, no reply cleared it in between.
	/// </summary>
	public bool kaFlag = false;
	private bool kaTimeout = false;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		sendTime += Time.deltaTime;
		if (sendTime > keepAliveTimeout * 0.75) {
			Debug.Log ("Send KA!");
			sendTime = 0f;
			SendKeepAlive();
		}
		// After a clear, the first period end only sets kaFlag. The next four unanswered period
		// ends raise continuous to 4, which exceeds 3 and sets the timeout. At 3 s this comes
		// roughly 12 to 15 s after the last clear.
		if(time > keepAliveTimeout){
			Debug.Log ("KA TO!");
			time = 0f;
			if(kaFlag){
				continuous++;
				if(continuous > 3){
					kaTimeout = true;
				}
			}else{
				continuous = 0;
				kaFlag = true;
			}
		}
	}

	public void SendKeepAlive(){
		// Sends the command through IOSProxy, which is separate from the UDP sockets above.
		IOSProxy.SendCommand (BTCommand.createKeepAliveCmd());
	}

	/// <summary>
	/// Use this to recover after a timeout. ClearKeepAliveFlag leaves kaTimeout set once it is
	/// raised.
	/// </summary>
	public void ResetKeepAlive(){
		kaTimeout = false;
		continuous = 0;
		kaFlag = false;
	}

	/// <summary>
	/// Call this when a keep-alive answer arrives, so the current period does not count as missed.
	/// </summary>
	public void ClearKeepAliveFlag(){
		continuous = 0;
		kaFlag = false;
	}
	/// <summary>
	/// Latched: it stays true until ResetKeepAlive is called.
	/// </summary>
	public bool GetKeepAliveTimeout(){
		return kaTimeout;
	}
}

// The class for timer to displaying a congratulation message of A point to a player

public class CongratsDisp : MonoBehaviour {
	public float dispTime;
	float dispTimeLocal;

	// Use this for initialization
	void Start () {
		// Start also loads the countdown, so an object that starts active still times out.
		dispTimeLocal = dispTime;
	}
	
	// Update is called once per frame
	void Update () {
		// Update runs only while the object is active, so the countdown pauses while it is hidden.
		dispTimeLocal -= Time.deltaTime;
		if (dispTimeLocal < 0.0f) {
			gameObject.SetActive(false);
			// Hides the object before loading "mainStage", so the countdown fires only once.
			Application.LoadLevel("mainStage");
		}
	}

	public void DispStart(){
		dispTimeLocal = dispTime;
		gameObject.SetActive(true);
	}
}

// The class for showing and hiding the connection error dialog

public class ConnectionErrorDialog : MonoBehaviour {
	public GameObject dialog;
	public bool enable;

	public void ConnectionErrorOK(){
		SetEnable (false);
	}

	public void SetEnable(bool b){
		// Keeps enable in step with whether the dialog object is active.
		enable = b;
		dialog.SetActive (b);
	}
}


// The class for controlling texture of searching icon status

public class ConnectionTexture : MonoBehaviour {
	/// <summary>
	/// Each method below leaves at most one of these three objects visible. Hide leaves none
	/// visible.
	/// </summary>
	public GameObject pleaseSelect, connecting, connectionError;

	public void ConnectionError(){
		connectionError.SetActive (true);
		connecting.SetActive (false);
		pleaseSelect.SetActive (false);
	}
	public void Connecting(){
		connectionError.SetActive (false);
		connecting.SetActive (true);
		pleaseSelect.SetActive (false);
	}
	public void PleaseSelect(){
		connectionError.SetActive (false);
		connecting.SetActive (false);
		pleaseSelect.SetActive (true);
	}
	public void Hide(){
		connectionError.SetActive (false);
		connecting.SetActive (false);
		pleaseSelect.SetActive (false);
	}
}

// The class of parameters for gameplay in table tennis game

public class Constants : MonoBehaviour {
	public static IPEndPoint opponentip;
	public static UdpClient commUdpClient;

	public static float BALL_SCALE_STAGE_1 = 1.5f;
	/// <summary>
	/// Copies stage 1 only when the static fields are first set up. Changing BALL_SCALE_STAGE_1
	/// later does not update the NORMAL value. The same holds for the other NORMAL fields and
	/// enemyReveiveRatio.
	/// </summary>
	public static float BALL_SCALE_NORMAL = Constants.BALL_SCALE_STAGE_1;
	public static float BALL_SCALE_STAGE_2 = 1.5f;
	public static float BALL_SCALE_STAGE_3 = 1.5f;
	public static float BALL_SCALE_STAGE_4 = 1.5f;

	public static float BALL_GRAVITY_STAGE_1 = 0.008f;
	public static float BALL_GRAVITY_NORMAL = Constants.BALL_GRAVITY_STAGE_1;
	public static float BALL_GRAVITY_STAGE_2 = 0.027f;
	public static float BALL_GRAVITY_STAGE_3 = 0.045f;
	public static float BALL_GRAVITY_STAGE_4 = 0.03f;
	
	public static float BALL_SRV_STAGE_1 = 0.6f;
	public static float BALL_SRV_NORMAL = Constants.BALL_SRV_STAGE_1;
	public static float BALL_SRV_STAGE_2 = 0.7f;
	public static float BALL_SRV_STAGE_3 = 1.0f;
	public static float BALL_SRV_STAGE_4 = 2.0f;

	public static int STAGE_NUM = 0;
	
	public static Color normalColor = new Color (1f, 1f, 1f);
	public static Color timingColor = new Color (1f, 0.39215687f, 0f);
	public static Color smashColor = new Color (1f, 0f, 0f);

	public static Vector3 CAM_POS_STAGE_1 = new Vector3 (0f, 14.38520f, -46.24518f);
	public static Vector3 CAM_POS_STAGE_2 = new Vector3 (0f , 8.928027f, -32.31550f);
	public static Vector3 CAM_POS_STAGE_3 = new Vector3 (0f , 12.49515f, -37.31550f);

	public static Quaternion CAM_ROT_STAGE_1 = Quaternion.Euler (new Vector3 (21.46812f, 0f, 0f));
	public static Quaternion CAM_ROT_STAGE_2 = Quaternion.Euler (new Vector3 (27.20f, 0f, 0f));
	public static Quaternion CAM_ROT_STAGE_3 = Quaternion.Euler (new Vector3 (27.20f, 0f, 0f));

	/// <summary>
	/// Receive ratios and smash-return ratios are integers. Difficulty.create scales them by a
	/// random factor and truncates the result.
	/// </summary>
	public static int enemyReceiveRatio1 = 70;
	public static int enemyReveiveRatio = enemyReceiveRatio1;
	public static int enemyReceiveRatio2 = 85;
	public static int enemyReceiveRatio3 = 90;
	public static int enemyReceiveRatio4 = 95;

	public static int ENEMY_SMASH_RETURN_RATIO = 5;
	public static int ENEMY_SMASH_RETURN_RATIO1 = 10;
	public static int ENEMY_SMASH_RETURN_RATIO2 = 15;
	public static int ENEMY_SMASH_RETURN_RATIO3 = 20;
	public static int ENEMY_SMASH_RETURN_RATIO4 = 25;

	public static float BALL_VY_UP = 0.03f;
	public static float BALL_VY_UP_1 = 0.1f;
	public static float BALL_VY_UP_2 = 0.2f;
	public static float BALL_VY_UP_3 = 0.3f;

	public static bool IS_ONLINE = false;
	/// <summary>
	/// Static per process, so one device's role, the peer endpoint and the shared UDP client are
	/// global to every scene.
	/// </summary>
	public static bool iamSrv = true;

	public static int COMM_PORT = 6151;
	public static string serverip = String.Empty;

	public static int RACK_COMM_PORT = 10058;
	/// <summary>
	/// IPAdrReceiver listens on this port, and IPAdrResponder sends its replies here.
	/// </summary>
	public static int IPADR_RESP_PORT = 5100;
	/// <summary>
	/// Explorer sends to this port and binds it, and IPAdrResponder listens on it.
	/// </summary>
	public static int IPADR_EXP_PORT = 5102;
	/// <summary>
	/// Explorer and the 2P search send here; runs on one machine set it to 127.0.0.1.
	/// </summary>
	public static string IPADR_EXP_ADDRESS = "255.255.255.255";
}



namespace Assets.Script
{
	class Dictionary
	{
	}
}

// The class of difficulity level

public class Difficulty {
	public int id;
	public float gravity;
	public float servVelo;
	public int reveiveRatio;
	public int smashReturnRatio;
	public float vyUp;

	/// <summary>
	/// Jitters gravity, both ratios and vyUp by a random factor from 0.9 to 1.1. servVelo is passed
	/// through unchanged. For example, receiveRatio 70 becomes an int of about 63 to 77 after the
	/// cast truncates it.
	/// </summary>
	public static Difficulty create(int id, float grav, float servVelo, int receiveRatio, int smashReturnRatio, float vUp){
		return new Difficulty{id = id, 
			gravity = grav * UnityEngine.Random.Range(0.9f, 1.1f),
			servVelo = servVelo,
			reveiveRatio = (int)(receiveRatio * UnityEngine.Random.Range(0.9f, 1.1f)),
			smashReturnRatio = (int)(smashReturnRatio * UnityEngine.Random.Range(0.9f, 1.1f)),
			vyUp = vUp * UnityEngine.Random.Range (0.9f, 1.1f)
		};
	}
}
