using UnityEngine;

/// <summary>
/// Builders of racket commands: [code][payload][checksum][sequence]. The last byte is left for
/// IOSProxy.SendCommand's sequence number.
/// </summary>
public class BTCommand {

	/// <summary>
	/// Low byte of the sum of data[cmdStartID] to data[length - 3].
	/// </summary>
	public static int getChecksum(byte[] data, int cmdStartID, int length) {
		int sum = 0;
		for (int i = cmdStartID; i < length - 2; i++) {
			sum += data[i];
		}
		return sum & 0xff;
	}

	/// <summary>
	/// Makes a packet of the code and payload, with room for the checksum and sequence number.
	/// </summary>
	public static byte[] createCmd(int cmd, params byte[] payload) {
		byte[] data = new byte[payload.Length + 3];
		data[0] = (byte)cmd;
		payload.CopyTo(data, 1);
		data[data.Length - 2] = (byte)getChecksum(data, 0, data.Length);
		return data;
	}

	/// <summary>
	/// The int's four bytes, high byte first.
	/// </summary>
	private static byte[] intBytes(int val) {
		BytesDataLayout.BytesAndInt bi = new BytesDataLayout.BytesAndInt();
		bi.ival = val;
		return new byte[] { bi.bval0, bi.bval1, bi.bval2, bi.bval3 };
	}

	public static int readInt(byte[] data, int pos) {
		BytesDataLayout.BytesAndInt bi = new BytesDataLayout.BytesAndInt();
		bi.bval0 = data[pos];
		bi.bval1 = data[pos + 1];
		bi.bval2 = data[pos + 2];
		bi.bval3 = data[pos + 3];
		return bi.ival;
	}

	public static byte[] createLoginCmd() {
		return createCmd(BTCMD.LOGIN);
	}

	public static byte[] createNotifySmashCntCmd(int count) {
		return createCmd(BTCMD.NOTIFY_SMASH_CNT_CMD, intBytes(count));
	}

	public static byte[] createCursorMoveCmd(int x, int y) {
		byte[] payload = new byte[8];
		intBytes(x).CopyTo(payload, 0);
		intBytes(y).CopyTo(payload, 4);
		return createCmd(BTCMD.CURSOR_MOVE_CMD, payload);
	}

	public static byte[] createCursorFlickCmd(int dir) {
		return createCmd(BTCMD.CURSOR_FLICK_CMD, (byte)dir);
	}

	public static byte[] createCursorClickCmd() {
		return createCmd(BTCMD.CURSOR_CLICK_CMD);
	}

	public static byte[] createCursorCancelCmd() {
		return createCmd(BTCMD.CURSOR_CANCEL_CMD);
	}

	public static byte[] createQuitCmd() {
		return createCmd(BTCMD.QUIT);
	}

	public static byte[] createKeepAliveCmd() {
		return createCmd(BTCMD.KA);
	}

	public static byte[] createSuperShootCmd() {
		return createCmd(BTCMD.SUPER_SHOOT);
	}
}
