using UnityEngine;

using System.Net;
using System.Net.Sockets;

public class IOSProxy
{
	private static byte seqNum = 0;
	private static byte lastReceivedSeqNum = 0;
	
	public static void StartServer()
	{
	}

    public static void StartSearchServer()
    {
    }

    public static void StartBattleServer()
    {
    }

    public static void StartBattleSearchServer()
    {
    }

	public static void SendBattleCommand(byte[] cmd)
	{
	}

	/// <summary>
	/// Overwrites the last byte of cmd with the sequence number, which wraps from 255 to 0. The
	/// packet is sent three times; the receiver drops the repeats because they share one sequence
	/// number.
	/// </summary>
	public static void SendCommand(byte[] cmd)
	{
		seqNum++;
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
		// The opponent endpoint is taken from every incoming packet, even one that then fails the
		// checksum.
		Constants.opponentip = remoteEP;

		int calcChecksum = BTCommand.getChecksum( data, cmdStartID, length );
		// Accepts a packet only if the checksum matches and its last byte differs from the last
		// accepted one with an int difference below 250. For example, last 10 and new 11 is
		// accepted, while another 10 is dropped as a repeat. Last 255 and new 0 gives -255 and is
		// accepted.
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
