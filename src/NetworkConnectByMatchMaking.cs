using UnityEngine;
using Cyvanix.AppSteroid;
using Cyvanix.AppSteroid.Managers;
using Cyvanix.AppSteroid.SampleGame;

/// <summary>
/// Online matching: this device's address goes to the matchmaking server, which answers with the
/// host of the match.
/// </summary>
public class NetworkConnectByMatchMaking : MonoBehaviour {
	public TitleBehavior title;

	public void StartMatching() {
		NetworkHostInformation me = new NetworkHostInformation ();
		me.ip = Util.getIPAddress ();
		me.port = Constants.COMM_PORT;
		me.user = FASUser.CurrentUser;
		NetworkHostInformation host = AppSteroidServer.Match (me);
		if (host.user.Id == me.user.Id) {
			title.goNextStage ("true");
		} else {
			title.setServerIP (host.ip);
			title.goNextStage ("false");
		}
	}
}
