using UnityEngine;

/// <summary>
/// Builders of battle commands, laid out as BTCommand's.
/// </summary>
public class BTBattleCmd {

	public static byte[] createPauseCmd() {
		return BTCommand.createCmd(BTBTLCMD.CMD_SEND_PAUSE);
	}

	public static byte[] createClientConnectCmd() {
		return BTCommand.createCmd(BTBTLCMD.CMD_CLIENT_CONNECT);
	}
}
