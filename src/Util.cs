/*
 * Static logging and network helpers; the one-argument debugPrint discards its input, so only
 * errorPrint and the tagged overload print.
 */
using UnityEngine;
using System.Net;
using System.Net.Sockets;

public class Util : MonoBehaviour {

	public static void debugPrint(object s) {
	}

	public static void errorPrint(object s) {
		print ("[ERROR]" + s);
	}

	public static void debugPrint(string tag,object s) {
		print ("[" + tag + "]" + s);
	}

	/// <summary>
	/// Returns the host's first IPv4 address as text, or an empty string when none is listed.
	/// </summary>
	public static string getIPAddress(){
		string ip = string.Empty;
		IPHostEntry host;
		host = Dns.GetHostEntry (Dns.GetHostName ());
		foreach (IPAddress adr in host.AddressList) {
			if (adr.AddressFamily == AddressFamily.InterNetwork) {
				ip = adr.ToString ();
				break;
			}
		}
		Debug.Log ("my ipadr = " + ip);
		return ip;
	}
}
