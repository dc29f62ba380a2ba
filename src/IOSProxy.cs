/*
 * Manages two UDP channels: a battle socket that pairs two devices as server or client through a
 * connect handshake, and a shared command socket. Packets on the command socket carry a wrapping
 * sequence number in their last byte. Commands are sent three times, and CommandProc drops repeats
 * by comparing each incoming sequence byte with the last one accepted.
 */
using UnityEngine;

using System.Collections;
using System.Net;
using System.Net.Sockets;
using CielaSpike;

public class IOSProxy
{
	private static byte seqNum = 0;
	private static byte lastReceivedSeqNum = 0;
	private static UdpClient battleUdpClient;
	private static IPEndPoint battleOpponent;
	
	public static void StartServer()
	{
		if(Constants.commUdpClient != null) {
			Constants.commUdpClient.Close();
		}
		Constants.commUdpClient = new UdpClient(Constants.RACK_COMM_PORT);
	}

    public static void StartSearchServer()
    {
    }

    public static void StartBattleServer()
    {
		OpenBattleSocket(Constants.COMM_PORT);
		WaitBattleConnect(true);
    }

    public static void StartBattleSearchServer()
    {
		// Port 0 lets the system pick a free local port. The client then announces itself, and the
		// server's reply ends its wait.
		OpenBattleSocket(0);
		byte[] cmd = BTBattleCmd.createClientConnectCmd();
		battleUdpClient.Send(cmd, cmd.Length, Constants.IPADR_EXP_ADDRESS, Constants.COMM_PORT);
		WaitBattleConnect(false);
    }

	private static void OpenBattleSocket(int port)
	{
		if(battleUdpClient != null) {
			battleUdpClient.Close();
		}
		battleOpponent = null;
		battleUdpClient = new UdpClient(port);
	}

	private static void WaitBattleConnect(bool iamServer)
	{
		TitleBehavior title = Object.FindObjectOfType<TitleBehavior>();
		title.StartCoroutineAsync(ReceiveBattleConnect(title, battleUdpClient, iamServer));
	}

	/// <summary>
	/// Waits in the background for a connect; on the frame's thread its sender becomes the battle
	/// opponent and the title goes on to the match, as server or as client.
	/// </summary>
	private static IEnumerator ReceiveBattleConnect(TitleBehavior title, UdpClient udp, bool iamServer)
	{
		IPEndPoint remoteEP = null;
		// The blocking Receive runs off the main thread and discards packets until one starts with
		// the connect byte; remoteEP then holds that packet's sender.
		while(udp.Receive(ref remoteEP)[0] != BTBTLCMD.CMD_CLIENT_CONNECT) {
		}
		yield return Ninja.JumpToUnity;
		battleOpponent = remoteEP;
		if(iamServer) {
			SendBattleCommand(BTBattleCmd.createClientConnectCmd());
			title.goNextStage("true");
		}else {
			title.setServerIP(remoteEP.Address.ToString());
			title.goNextStage("false");
		}
	}

	public static void SendBattleCommand(byte[] cmd)
	{
		if(battleOpponent != null) {
			battleUdpClient.Send(cmd, cmd.Length, battleOpponent);
		}
	}

	public static void SendCommand(byte[] cmd)
	{
		seqNum++;
		// seqNum is a byte, so it wraps from 255 to 0 on the next send.
		cmd[cmd.Length - 1] = seqNum;

		for(int i = 0; i < 3; i++) {
			if(Constants.commUdpClient != null) {
				Constants.commUdpClient.Send(cmd, cmd.Length, Constants.opponentip);
			}
		}
	}

	public delegate void CommandProcDelegate(byte[] data,  int cmdStartID, int length, int checksum, int cmd, IPEndPoint remoteEP );
	public static void CommandProc(byte[] data, int cmdStartID, int length, int checksum, int cmd, IPEndPoint remoteEP, CommandProcDelegate action)
	{
		Constants.opponentip = remoteEP;

		int calcChecksum = BTCommand.getChecksum( data, cmdStartID, length );
		// Bytes are promoted to int, so the difference runs from -255 to 255. With last 10, a new
		// 11 gives 1 and is accepted, while a repeated 11 is rejected. Last 255 with new 0 gives
		// -255 and is accepted across the wrap, but last 0 with new 255 gives 255 and is dropped.
		if(calcChecksum == checksum && data[length-1] != lastReceivedSeqNum && data[length-1] - lastReceivedSeqNum < 250) {
			action(data, cmdStartID, length, checksum, cmd, remoteEP);
			lastReceivedSeqNum = data[length - 1];
		}else if(calcChecksum != checksum) {
			Debug.Log("Checksum error");
			Debug.Log("checksum = " + checksum + ",calc = " + calcChecksum);
		}
	}

	public static void EndServer()
	{
		Constants.commUdpClient.Close();
	}

	public static void EndClient()
	{
		Constants.commUdpClient.Close();
	}
}
