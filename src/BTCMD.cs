/*
 * Two tables of integer command codes. Both start with the same entries, ACCEL_VALUES through
 * I_AM_CLIENT, with identical values, and then part ways. BTBTLCMD goes on with codes 129 to 137
 * plus 126, several of them typed as byte, while BTCMD goes on with the consecutive values 5 to
 * 13. Each code found in both tables has the same value in each, so changing a shared entry in
 * only one class makes the two disagree.
 */
using UnityEngine;


internal static class BTBTLCMD {
	public const int ACCEL_VALUES = 16;
	public const int DISC = 208; // 11010000
	public const int LOGIN = 192; // 11000000
	public const int HIT_TIMING = 1; // 00000001
	public const int VIB_LENGTH = 2; // 00000010
	public const int SUPER_SHOOT = 3; // 00000011
	public const int I_AM_CLIENT = 4;
	public const byte CMD_HAS_BALL = 129; // 10000001
	public const byte CMD_SHOT_BALL = 130; // 10000010
	public const byte CMD_UPDATE_POINT = 131; // 10000011
	public const int CMD_SEND_BALL_POINT = 132; // 10000100
	public const int CMD_SET_DIFFICULTY = 133; // 10000101
	public const int CMD_CLIENT_CONNECT = 134; // 10000110
	public const int CMD_SMASH_WARNING = 135; // 10000111
	public const int CMD_SEND_PAUSE = 136; // 10001000
	public const int CMD_SEND_RESUME = 137; // 10001001
	public const byte CMD_DISCONNECT = 126; // 01111110
}

internal static class BTCMD {
	public const int ACCEL_VALUES = 16;
	public const int DISC = 208; // 11010000
	public const int LOGIN = 192; // 11000000
	public const int HIT_TIMING = 1; // 00000001
	public const int VIB_LENGTH = 2; // 00000010
	public const int SUPER_SHOOT = 3; // 00000011
	public const int I_AM_CLIENT = 4;
	public const int CHANGE_DIFF_CMD = 5;
	public const int CURSOR_MOVE_CMD = 6;
	public const int CURSOR_CANCEL_CMD = 7;
	public const int CURSOR_CLICK_CMD = 8;

	public const int CURSOR_FLICK_CMD = 9;
	public const int QUIT = 10;
	public const int KA = 11;
	public const int NOTIFY_SMASH_CNT_CMD = 12;
	public const int WIN = 13;
}
