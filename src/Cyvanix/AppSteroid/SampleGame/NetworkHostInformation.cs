/*
 * Plain data holder for a network host: NAT flag, port, GUID, IP and user.
 */
using Cyvanix.AppSteroid.Models;

namespace Cyvanix.AppSteroid.SampleGame{
	public class NetworkHostInformation {

		public bool userNat = false;
		public int port;
		public string guid = string.Empty;
		public string ip = string.Empty;
		public User user;

	}
}
