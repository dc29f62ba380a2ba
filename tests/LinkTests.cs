/*
 * Checks the racket link. Two tests feed built packets straight to IOSProxy.CommandProc and count
 * how often its handler runs. The third sends real UDP packets to the racket port and plays frames
 * until the table scene reacts. A packet carries its command code first, a checksum second to last
 * and a sequence number last.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LinkTests : GameTest
{
	/// <summary>
	/// Counts how many times CommandProc calls its handler for one packet from a loopback sender on
	/// port 1; 0 means the packet was dropped.
	/// </summary>
	private static int Proc(byte[] data)
	{
		int runs = 0;
		IOSProxy.CommandProc(data, 0, data.Length, data[data.Length - 2], data[0], new IPEndPoint(IPAddress.Loopback, 1), (d, s, l, c, cmd, ep) => runs++);
		return runs;
	}

	[Fact]
	public void L1_CommandsAreLaidOutStampedSentThriceAndRunOncePerSequence()
	{
		byte[] move = BTCommand.createCursorMoveCmd(300, -2);
		// 300 is laid out high byte first as 0, 0, 1, 44 (1 × 256 + 44), and −2 in two's
		// complement as 255, 255, 255, 254; the last, sequence byte stays 0 until the packet is
		// sent.
		Assert.Equal(new byte[] { BTCMD.CURSOR_MOVE_CMD, 0, 0, 1, 44, 255, 255, 255, 254, (6 + 1 + 44 + 255 * 3 + 254) & 0xff, 0 }, move);
		var built = new Dictionary<int, byte[]> {
			{ BTCMD.LOGIN, BTCommand.createLoginCmd() }, { BTCMD.NOTIFY_SMASH_CNT_CMD, BTCommand.createNotifySmashCntCmd(7) },
			{ BTCMD.CURSOR_FLICK_CMD, BTCommand.createCursorFlickCmd(3) }, { BTCMD.CURSOR_CLICK_CMD, BTCommand.createCursorClickCmd() },
			{ BTCMD.CURSOR_CANCEL_CMD, BTCommand.createCursorCancelCmd() }, { BTCMD.QUIT, BTCommand.createQuitCmd() },
			{ BTCMD.KA, BTCommand.createKeepAliveCmd() }, { BTCMD.SUPER_SHOOT, BTCommand.createSuperShootCmd() },
			{ BTBTLCMD.CMD_SEND_PAUSE, BTBattleCmd.createPauseCmd() } };
		foreach (var b in built) {
			int sum = 0;
			for (int i = 0; i < b.Value.Length - 2; i++) {
				sum += b.Value[i];
			}
			Assert.Equal(b.Key, b.Value[0]);
			// The checksum is the low byte of the sum of every byte before it, so the sequence
			// byte after it can change without breaking it.
			Assert.Equal(sum & 0xff, b.Value[b.Value.Length - 2]);
		}

		Loop();
		IOSProxy.SendCommand(BTCommand.createCursorClickCmd());
		IOSProxy.SendCommand(BTCommand.createCursorClickCmd());
		List<byte[]> sent = Sent();
		// Two sends give six packets, and the first three share sequence 1; of each three only the
		// first runs, so repeats of a sequence are dropped.
		Assert.Equal(6, sent.Count);
		Assert.Equal(new[] { 1, 1, 1 }, sent.GetRange(0, 3).ConvertAll(p => (int)p[2]));
		Assert.Equal(new[] { 1, 0, 0, 1, 0, 0 }, sent.ConvertAll(Proc));
	}

	[Fact]
	public void L1_BadChecksumsAndStalePacketsAreDroppedAndTheSequenceWraps()
	{
		byte[] click = BTCommand.createCursorClickCmd();
		click[2] = 1;
		click[1]++;
		// Raising the checksum byte drops the packet, yet the sender is still recorded as the
		// opponent.
		Assert.Equal(0, Proc(click));
		Assert.Equal(new IPEndPoint(IPAddress.Loopback, 1), Constants.opponentip);
		click[1]--;
		Assert.Equal(1, Proc(click));
		click[2] = 255;
		// Just after 1, sequence 255 counts as stale, while 200 is taken as new, and 255 then 0
		// follow it across the wrap.
		Assert.Equal(0, Proc(click));
		foreach (byte seq in new byte[] { 200, 255, 0 }) {
			click[2] = seq;
			Assert.Equal(1, Proc(click));
		}
	}

	[Fact]
	public void L2_TheTableMovesClicksFlicksCancelsAndKeepsAliveOnRacketCommands()
	{
		IOSProxy.StartServer();
		GUI_Control table = Make<GUI_Control>();
		table.guiManager = Manager();
		table.keepAlive = Make<KeepAlive>();
		table.cursorViewer = Make<VRCursorViewer>();
		table.cursorViewer.moveLimit = new Rect(-100, 100, 100, -100);
		table.cursorViewer.gameObject.SetActive(true);
		VRScrollWindow window = Window<VRScrollWindow>(2);
		window.gameObject.SetActive(true);
		table.gameObject.SetActive(true);
		Button button = Make<Button>();
		button.gameObject.tag = "VRButton";
		int clicks = 0;
		button.onClick.AddListener(() => clicks++);
		// Tells the cursor it touched the button tagged VRButton, so a later racket click presses
		// it.
		table.cursorViewer.gameObject.SendMessage("OnCollisionEnter", new Collision(button.gameObject.AddComponent<BoxCollider>()));
		Play(1);

		using UdpClient racket = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
		byte seq = 0;
		// Stamps a rising sequence from 1 into the last byte, because a packet repeating a
		// sequence already seen would be dropped.
		void Send(byte[] cmd)
		{
			cmd[cmd.Length - 1] = ++seq;
			racket.Send(cmd, cmd.Length, "127.0.0.1", Constants.RACK_COMM_PORT);
		}
		Send(BTCommand.createCursorMoveCmd(50, -20));
		// The move of 50, −20 leaves the cursor at 5, −2, a tenth of each value; the packet is
		// handled on another thread, hence PlayUntil.
		PlayUntil(() => table.cursorViewer.transform.localPosition.x == 5);
		Assert.Equal(-2, table.cursorViewer.transform.localPosition.y);
		Send(BTCommand.createCursorClickCmd());
		PlayUntil(() => clicks == 1);

		table.guiManager.SetFocus(window);
		Send(BTCommand.createCursorFlickCmd(3));
		PlayUntil(() => window.cursor.transform.localPosition.y == -5);
		Send(BTCommand.createCursorFlickCmd(2));
		PlayUntil(() => window.cursor.transform.localPosition.y == 5);
		Send(BTCommand.createCursorClickCmd());
		PlayUntil(() => !table.guiManager.isWindowVisible);
		Send(BTCommand.createCursorCancelCmd());
		PlayUntil(() => !window.gameObject.activeSelf);
		Assert.Null(table.guiManager.focus);

		table.keepAlive.kaFlag = true;
		Send(BTCommand.createKeepAliveCmd());
		PlayUntil(() => !table.keepAlive.kaFlag);
		Assert.Equal(1, clicks);
	}
}
