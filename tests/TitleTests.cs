/*
 * Runs the title screen's connection paths from button to loaded level. These cover the table
 * answering a racket's UDP explore, a racket finding a table and a timed-out search. They also
 * cover one-player, online-matched and two-player starts, and the title shop. Tests build the
 * title with Title or TitleScene.Build, set reachability or server state, and press a title
 * button. Loopback UdpClient sockets on the fixed ports in Constants play the other side, and
 * PlayUntil waits for the scene to change. Results are read from the static fields in Constants,
 * the store balance and the loaded level name.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Cyvanix.AppSteroid;
using Cyvanix.AppSteroid.Managers;
using Cyvanix.AppSteroid.Models;
using Cyvanix.AppSteroid.SampleGame;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	[Fact]
	public void T1_TableAnswersTheRacketsExploreAndLoadsTheTableOffline()
	{
		TitleBehavior title = Title();
		// On carrier data the server button only shows the error dialog; while that dialog is up,
		// even LAN reachability opens no socket.
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		title.onClickServerBtn();
		Assert.True(title.dialog.dialog.activeSelf);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		title.onClickServerBtn();
		Assert.Null(Constants.commUdpClient);

		// After the dialog is dismissed, the table binds RACK_COMM_PORT and shows the connecting
		// screen.
		title.dialog.ConnectionErrorOK();
		title.onClickServerBtn();
		Assert.True(title.connectionTex.connecting.activeSelf);
		Assert.Equal(Constants.RACK_COMM_PORT, ((IPEndPoint)Constants.commUdpClient.Client.LocalEndPoint).Port);
		using UdpClient racket = new UdpClient(new IPEndPoint(IPAddress.Loopback, Constants.IPADR_RESP_PORT));
		// The table listens once its background task has started: the racket explores until it is answered.
		PlayUntil(() => racket.Send(new byte[] { 0x30 }, 1, "127.0.0.1", Constants.IPADR_EXP_PORT) == 1 && Application.loadedLevelName == "mainStage");
		// The answer is length-prefixed ASCII: byte 0 holds the length and the following bytes the
		// table's address. The racket's endpoint becomes the opponent, and the session stays
		// offline.
		byte[] answer = Sent(racket)[0];
		Assert.Equal(Util.getIPAddress(), Encoding.ASCII.GetString(answer, 1, answer[0]));
		Assert.Equal(racket.Client.LocalEndPoint, Constants.opponentip);
		Assert.False(Constants.IS_ONLINE);
	}

	[Fact]
	public void T2_RacketFindsTheTableLogsInAndTellsItsSmashCount()
	{
		TitleBehavior title = TitleScene.Build();
		// Clicked before the first frame, the button leaves the smash balance at 0. After one
		// frame with no network, a click shows the error dialog and the balance reads 3, which a
		// later LAN click keeps.
		title.onClickClientBtn();
		Assert.Equal(0, StoreInventory.GetItemBalance("SMASH_ITEM_ID"));
		Play(1);
		Application.internetReachability = NetworkReachability.NotReachable;
		title.onClickClientBtn();
		Assert.True(title.dialog.enable);
		Assert.Equal(3, StoreInventory.GetItemBalance("SMASH_ITEM_ID"));
		title.dialog.ConnectionErrorOK();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		title.onClickClientBtn();
		Assert.Equal(3, StoreInventory.GetItemBalance("SMASH_ITEM_ID"));
		Assert.Contains("send EXP.", log.ToString());

		using UdpClient table = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
		// A reply on IPADR_RESP_PORT makes the sender the table. The loopback address with
		// RACK_COMM_PORT becomes the opponent, and the racket level loads.
		PlayUntil(() => table.Send(new byte[] { 0 }, 1, "127.0.0.1", Constants.IPADR_RESP_PORT) == 1 && Application.loadedLevelName == "racket");
		Assert.Equal(new IPEndPoint(IPAddress.Loopback, Constants.RACK_COMM_PORT), Constants.opponentip);
		var sent = Sent();
		// Once loaded, the racket sends LOGIN and then command 12 carrying the smash count 3 as an
		// int at offset 1, each three times.
		Assert.Equal(new[] { BTCMD.LOGIN, BTCMD.LOGIN, BTCMD.LOGIN, 12, 12, 12 }, Codes(sent));
		Assert.Equal(3, BTCommand.readInt(sent[3], 1));
	}

	[Fact]
	public void T3_SearchTimesOutWithTheErrorDialogAndTheFirstUIBack()
	{
		TitleBehavior title = Title();
		// A 0.5 s timeout does not fire within five frames. Once it fires, the explore port is
		// freed, and the first UI returns six frames later with the please-select screen.
		title.timeoutValue = 0.5f;
		title.onClickServerBtn();
		Play(5);
		Assert.False(title.dialog.enable);
		PlayUntil(() => title.dialog.enable);
		PlayUntil(() => Free(Constants.IPADR_EXP_PORT));
		Assert.False(title.formerui.activeSelf);
		Play(6);
		Assert.True(title.formerui.activeSelf);
		Assert.True(title.connectionTex.pleaseSelect.activeSelf);
		title.dialog.ConnectionErrorOK();
		Assert.False(title.dialog.dialog.activeSelf);
	}

	[Fact]
	public void T4_OnePlayerPlaysOffline()
	{
		// One-player play clears IS_ONLINE even when it was set beforehand.
		Constants.IS_ONLINE = true;
		Title().onClick1PPlayBtn();
		Play(1);
		Assert.Equal("mainStage", Application.loadedLevelName);
		Assert.False(Constants.IS_ONLINE);
	}

	[Fact]
	public void T5_OnlinePlayLogsInAndMatchesAsClientOrServer()
	{
		FASUser.SignUp("first", (u, e) => { });
		FASUser.SignUp("last", (u, e) => { });
		AppSteroidServer.Match(new NetworkHostInformation { ip = "10.1.2.3", user = new User { Id = "other" } });
		// Online play logs in as the most recently signed-up user; when the server offers a host,
		// the title joins it as a client at that address.
		Title().onClickOnlinePlayBtn();
		PlayUntil(() => Application.loadedLevelName == "mainStage");
		Assert.Equal("last", FASUser.CurrentUser.Name);
		Assert.Equal("10.1.2.3", Constants.serverip);
		Assert.True(Constants.IS_ONLINE && !Constants.iamSrv);

		// With no host to match after Reset, the title ends up as the server, and exactly one
		// signed-up user is saved.
		AppSteroidServer.Reset();
		Title().onClickOnlinePlayBtn();
		PlayUntil(() => Constants.iamSrv);
		Assert.Single(FASUser.LoadSignedUpUsers());
	}

	[Fact]
	public void T6_TwoPlayersConnectAsSearcherAndAsServer()
	{
		IPEndPoint from = null;
		using (UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, Constants.COMM_PORT))) {
			// Two-player play first sends CLIENT_CONNECT to COMM_PORT. Here the server socket
			// answers HAS_BALL and echoes the connect, and the title joins as client.
			Title().onClick2PPlayBtn();
			byte[] connect = server.Receive(ref from);
			Assert.Equal(BTBTLCMD.CMD_CLIENT_CONNECT, connect[0]);
			server.Send(new byte[] { BTBTLCMD.CMD_HAS_BALL }, 1, from);
			server.Send(connect, connect.Length, from);
			PlayUntil(() => Application.loadedLevelName == "mainStage");
		}
		Assert.Equal("127.0.0.1", Constants.serverip);
		Assert.True(Constants.IS_ONLINE && !Constants.iamSrv);

		using UdpClient client = ConnectBattle();
		// When ConnectBattle connects, the title answers with CLIENT_CONNECT and marks itself as
		// the server.
		Assert.Equal(BTBTLCMD.CMD_CLIENT_CONNECT, client.Receive(ref from)[0]);
		Assert.True(Constants.IS_ONLINE && Constants.iamSrv);
	}

	[Fact]
	public void T7_TitleShopOpensOnceTheStoreIsReadyAndCloses()
	{
		TitleBehavior title = TitleScene.Build();
		// The shop button does nothing before the first frame. Once open, the shop hides the first
		// UI and the please-select screen, and CloseShopWindow brings both back.
		title.onClickShopBtn();
		Assert.False(title.vrShopMenu.activeSelf);
		Play(1);
		title.onClickShopBtn();
		Assert.True(title.vrShopMenu.activeSelf);
		Assert.False(title.formerui.activeSelf || title.connectionTex.pleaseSelect.activeSelf);
		title.CloseShopWindow();
		Assert.False(title.vrShopMenu.activeSelf);
		Assert.True(title.formerui.activeSelf && title.connectionTex.pleaseSelect.activeSelf);
		// ReloadTitle loads the title level by the next frame.
		title.ReloadTitle();
		Play(1);
		Assert.Equal("title", Application.loadedLevelName);
	}
}
