/*
 * Receives racket packets on a background task and acts on them on the frame's thread.
 * receiveCommands blocks on Constants.commUdpClient, moves to the frame's thread and hands each
 * packet to IOSProxy.CommandProc with procCommand as its callback, then goes back to the
 * background for the next receive. procCommand moves or clicks the cursor, drives the VR menu or
 * clears the keep-alive flag. Separately, a difficulty choice copies one of three preset sets into
 * the values Constants holds for the current game.
 */
using UnityEngine;
using System.Collections;
using System.Net;
using CielaSpike;

/// <summary>
/// The table scene's controls: difficulty settings, and the racket's commands received on
/// Constants.commUdpClient.
/// </summary>
public class GUI_Control : MonoBehaviour {
	public static GUI_Control Instance;

	public const int DIFFICULTY_VERY_EASY = 0;
	public const int DIFFICULTY_EASY = 1;
	public const int DIFFICULTY_HARD = 2;

	public VRGUIManager guiManager;
	public VRCursorViewer cursorViewer;
	public KeepAlive keepAlive;

	void Awake () {
		// Set in Awake, so the last one to wake replaces any earlier one.
		Instance = this;
	}

	void Start () {
		this.StartCoroutineAsync (receiveCommands ());
	}

	IEnumerator receiveCommands() {
		while (true) {
			IPEndPoint remoteEP = null;
			// Blocks on the background thread; the loop ends when the socket is closed.
			byte[] data = Constants.commUdpClient.Receive (ref remoteEP);
			// CommandProc and the cursor and menu calls it leads to run on the frame's thread;
			// JumpBack returns to the background for the next blocking receive.
			yield return Ninja.JumpToUnity;
			// The checksum is taken from the second-to-last byte and the code from the first, as
			// BTCommand.createCmd lays a packet out.
			IOSProxy.CommandProc (data, 0, data.Length, data [data.Length - 2], data [0], remoteEP, procCommand);
			yield return Ninja.JumpBack;
		}
	}

	void procCommand(byte[] data, int cmdStartID, int length, int checksum, int cmd, IPEndPoint remoteEP) {
		switch (cmd) {
		case BTCMD.CURSOR_MOVE_CMD:
			// x sits at cmdStartID + 1 and y at cmdStartID + 5, four bytes each, matching
			// createCursorMoveCmd's payload.
			cursorViewer.Move (BTCommand.readInt (data, cmdStartID + 1), BTCommand.readInt (data, cmdStartID + 5));
			break;
		case BTCMD.CURSOR_CLICK_CMD:
			// While a menu window is open a click selects in it; otherwise it clicks at the
			// cursor.
			if (guiManager.isWindowVisible) {
				guiManager.ProcSelect ();
			} else {
				cursorViewer.Click ();
			}
			break;
		case BTCMD.CURSOR_FLICK_CMD:
			// Direction 2 moves the menu up and 3 moves it down; any other direction is ignored.
			if (data [cmdStartID + 1] == 2) {
				guiManager.ProcUp ();
			} else if (data [cmdStartID + 1] == 3) {
				guiManager.ProcDown ();
			}
			break;
		case BTCMD.CURSOR_CANCEL_CMD:
			guiManager.ProcBack ();
			break;
		case BTCMD.KA:
			// Clears the flag that KeepAlive sets.
			keepAlive.ClearKeepAliveFlag ();
			break;
		}
	}

	/// <summary>
	/// VERY_EASY takes the stage-1 set, EASY stage 2 and HARD stage 3; any other value leaves the
	/// current settings as they are.
	/// </summary>
	public void onReceivedSetDifficultyCommand(int difficulty) {
		switch (difficulty) {
		case DIFFICULTY_VERY_EASY:
			setDifficulty (Constants.BALL_GRAVITY_STAGE_1, Constants.BALL_SRV_STAGE_1, Constants.enemyReceiveRatio1, Constants.ENEMY_SMASH_RETURN_RATIO1, Constants.BALL_VY_UP_1);
			break;
		case DIFFICULTY_EASY:
			setDifficulty (Constants.BALL_GRAVITY_STAGE_2, Constants.BALL_SRV_STAGE_2, Constants.enemyReceiveRatio2, Constants.ENEMY_SMASH_RETURN_RATIO2, Constants.BALL_VY_UP_2);
			break;
		case DIFFICULTY_HARD:
			setDifficulty (Constants.BALL_GRAVITY_STAGE_3, Constants.BALL_SRV_STAGE_3, Constants.enemyReceiveRatio3, Constants.ENEMY_SMASH_RETURN_RATIO3, Constants.BALL_VY_UP_3);
			break;
		}
	}

	void setDifficulty(float gravity, float serve, int receiveRatio, int smashReturnRatio, float vyUp) {
		Constants.BALL_GRAVITY_NORMAL = gravity;
		Constants.BALL_SRV_NORMAL = serve;
		Constants.enemyReveiveRatio = receiveRatio;
		Constants.ENEMY_SMASH_RETURN_RATIO = smashReturnRatio;
		Constants.BALL_VY_UP = vyUp;
	}
}
