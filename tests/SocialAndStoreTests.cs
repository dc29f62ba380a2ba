/*
 * Checks the ranking window, the social and community buttons, the UI manager, store start-up, the
 * sample shop and user-action pages, and two byte-layout helpers, against an in-process
 * AppSteroidServer and the Soomla store. Tests seed server data such as scores, notifications and
 * user actions, or set store flags such as MarketPays. They then activate the component, advance
 * frames with Play or PlayUntil, and inspect text, activation and sent packets. LogIn is the
 * shared step that puts a current user in place before the paged actions are read.
 */
using System.Net;
using System.Net.Sockets;
using Cyvanix.AppSteroid;
using Cyvanix.AppSteroid.Managers;
using Cyvanix.AppSteroid.Models;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SocialAndStoreTests : GameTest
{
	/// <summary>
	/// Signs up as "me", then logs in with the id and token passed to the callback; two frames let
	/// both calls finish before the caller reads FASUser.CurrentUser.
	/// </summary>
	private static void LogIn()
	{
		FASUser.SignUp("me", (u, e) => FASUser.LogIn(u.Id, u.Token, error => { }));
		Play(2);
	}

	[Fact]
	public void M3_RankingShowsTenRowsWithLongNamesCut()
	{
		VRScoreScrollWindow ranking = Window<VRScoreScrollWindow>(1);
		ranking.userNameText = ranking.gameObject.AddComponent<Text>();
		ranking.userScoreText = ranking.gameObject.AddComponent<Text>();
		ranking.rankText = ranking.gameObject.AddComponent<Text>();
		// Scores run from 89 for p11 up to 100 for the twenty-character name and are added lowest
		// first. The window must therefore list them in reverse of insertion order. Only the top
		// ten, 100 down to 91, are shown.
		for (int i = 11; i >= 0; i--) {
			string name = i == 0 ? "a_name_of_twenty_chr" : i == 1 ? "sixteen_is_whole" : "p" + i;
			AppSteroidServer.AddScore("YOUR_LEADERBOARD_ID", new User { Name = name }, 100 - i);
		}
		ranking.gameObject.SetActive(true);
		Assert.Equal("Now Loading...", ranking.userNameText.text);
		PlayUntil(() => ranking.rankText.text != "");
		// A name longer than sixteen characters is cut to thirteen plus "...", so the
		// twenty-character name becomes "a_name_of_twe...". The sixteen-character name stays
		// whole.
		Assert.Equal("a_name_of_twe...\nsixteen_is_whole\np2\np3\np4\np5\np6\np7\np8\np9\n", ranking.userNameText.text);
		Assert.StartsWith("100\n99\n", ranking.userScoreText.text);
		Assert.EndsWith("9.\n10.\n", ranking.rankText.text);

		// Reopening with the user's token revoked leaves the loading text in place instead of
		// rows.
		ranking.gameObject.SetActive(false);
		AppSteroidServer.users[0].Token = "revoked";
		ranking.gameObject.SetActive(true);
		Play(3);
		Assert.Equal("Now Loading...", ranking.userNameText.text);
	}

	[Fact]
	public void M6_SocialButtonsOpenTheirScreensAndTheRankingPausesTheMatch()
	{
		using UdpClient opponent = ConnectBattle();
		Sent(opponent);
		// While a Ball_Main reports gameStat 1 the ranking button does nothing, not even the
		// sign-up that would add a saved user.
		Make<Ball_Main>().gameStat = 1;
		FGCButton fgc = Make<FGCButton>();
		fgc.onButtonClick();
		Play(3);
		Assert.Empty(FASUser.LoadSignedUpUsers());
		// With gameStat 0 the ranking opens and the opponent receives a pause. The button also
		// saves gameStat 0 to PlayerPrefs and leaves full-screen until CloseGUI restores it.
		Ball_Main.instance.gameStat = 0;
		fgc.onButtonClick();
		PlayUntil(() => FASGui.Shown != null);
		Assert.Equal(FASGui.Mode.RANKING, FASGui.Shown.mode);
		Assert.Equal(BTBTLCMD.CMD_SEND_PAUSE, Sent(opponent)[0][0]);
		Assert.Equal(0, PlayerPrefs.GetInt("gameStat", -1));
		Assert.False(Screen.fullScreen);
		FASGui.CloseGUI();
		Assert.True(Screen.fullScreen);

		Make<VRCommunityButton>().OnClick();
		PlayUntil(() => FASGui.Shown != null);
		Assert.Equal(FASGui.Mode.NOTIFICATIONS, FASGui.Shown.mode);
		// The racket button is ignored while the connection error dialog is enabled; once the
		// dialog is disabled, the button opens the invitation screen under auto-rotation.
		FGCRacketButton racket = Make<FGCRacketButton>();
		racket.dialog = Make<ConnectionErrorDialog>();
		racket.dialog.enable = true;
		racket.onButtonClick();
		Play(3);
		Assert.Equal(FASGui.Mode.NOTIFICATIONS, FASGui.Shown.mode);
		racket.dialog.enable = false;
		racket.onButtonClick();
		PlayUntil(() => FASGui.Shown.mode == FASGui.Mode.INVITATION);
		Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
		Make<UIMan>().showFrenbeeGUI();
		Assert.Equal(FASGui.Mode.FRIEND, FASGui.Shown.mode);

		// An UpdateBadge activated while there are no notifications hides itself; one activated
		// after a notification is added stays visible.
		UpdateBadge quiet = Make<UpdateBadge>();
		quiet.gameObject.SetActive(true);
		Play(2);
		AppSteroidServer.AddNotification(FASUser.CurrentUser);
		UpdateBadge badge = Make<UpdateBadge>();
		badge.gameObject.SetActive(true);
		Play(2);
		Assert.True(badge.gameObject.activeSelf && !quiet.gameObject.activeSelf);
	}

	[Fact]
	public void M7_UIManKeepsRankingDataAndTogglesOverlays()
	{
		UIMan ui = Make<UIMan>();
		ui.nguiTexDisconnected = Make<UITexture>();
		ui.nguiTexPause = Make<UITexture>();
		// Accumulated and daily rankings are kept separately, and only setMyAccumRank fills a
		// rank, so the daily rank stays empty.
		ui.setAccumInfo("a\nb", "9\n8");
		ui.setDailyInfo("c", "7");
		ui.setMyAccumRank("5");
		Assert.Equal(new[] { "a\nb", "9\n8", "5" }, new[] { ui.accum.names, ui.accum.scores, ui.accum.rank });
		Assert.Equal(new[] { "c", "7", "" }, new[] { ui.daily.names, ui.daily.scores, ui.daily.rank });
		ui.ShowDisconnected(true);
		ui.ShowPause(true);
		Assert.True(ui.nguiTexDisconnected.gameObject.activeSelf && ui.nguiTexPause.gameObject.activeSelf);
		ui.ShowPause(false);
		Assert.False(ui.nguiTexPause.gameObject.activeSelf);
	}

	[Fact]
	public void S1_StoreIsInitialisedOnceAndResetOnQuit()
	{
		// The first initializer sets the static initialized flag. A second one, activated after a
		// handler is attached and kept across a load of mainStage, must not raise the store event
		// again. The first object survives the load; Unity's bool check is false for destroyed
		// objects.
		SoomlaInitializer first = Make<SoomlaInitializer>();
		first.gameObject.SetActive(true);
		Play(1);
		Assert.True(SoomlaInitializer.initialized);
		int raised = 0;
		StoreEvents.OnSoomlaStoreInitialized += () => raised++;
		Make<SoomlaInitializer>().gameObject.SetActive(true);
		Application.LoadLevel("mainStage");
		Play(1);
		Assert.Equal(0, raised);
		Assert.True(first);
		// Quitting resets the static flag.
		Application.Quit();
		Assert.False(SoomlaInitializer.initialized);
	}

	[Fact]
	public void S2_ShopTestBuysEachPackAndShowsTheBalanceWhenPaid()
	{
		ShopTest shop = Make<ShopTest>();
		shop.text = shop.gameObject.AddComponent<Text>();
		shop.gameObject.SetActive(true);
		Play(1);
		// Before MarketPays is set, a purchase changes nothing and the text stays empty. Once
		// purchases are paid, each one shows the running balance: 7, then 7 + 40 + 100 = 147.
		shop.Buy100();
		Assert.Equal("", shop.text.text);
		StoreInventory.MarketPays = true;
		shop.Buy7();
		Assert.Equal("amout :: 7", shop.text.text);
		shop.Buy40();
		shop.Buy100();
		Assert.Equal("amout :: 147", shop.text.text);
	}

	[Fact]
	public void A1_UserActionsArePagedAndDeleted()
	{
		AppSteroidSampleUserAction sample = Make<AppSteroidSampleUserAction>();
		sample.fasSample = Make<AppSteroidSampleUGUI>();
		sample.fasSample.textLog = sample.fasSample.gameObject.AddComponent<Text>();
		Transform list = sample.userActionsContent = new GameObject("list").transform;
		sample.nextButton = Child(list, "next");
		sample.prfbUserActionContent = new GameObject("row");
		GameObject label = Child(sample.prfbUserActionContent.transform);
		label.AddComponent<Text>();
		label.AddComponent<Button>();
		sample.gameObject.SetActive(true);
		// Without a login the sample only logs "not logged in".
		Play(2);
		Assert.Contains("not logged in", sample.fasSample.textLog.text);

		sample.gameObject.SetActive(false);
		LogIn();
		// With twelve actions, the first load shows ten rows plus the next button (11 children).
		// OnClickNext appends the last two rows. That leaves the button at index 12, hidden
		// because nothing remains.
		for (int i = 0; i < 12; i++) {
			AppSteroidServer.AddUserAction(FASUser.CurrentUser, FASUserAction.Type.SNS_POST, "c" + i);
		}
		sample.gameObject.SetActive(true);
		Play(1);
		Assert.Equal(11, list.childCount);
		Assert.True(sample.nextButton.activeSelf);
		sample.OnClickNext();
		Play(1);
		Assert.Equal(12, sample.nextButton.transform.GetSiblingIndex());
		Assert.False(sample.nextButton.activeSelf);
		Assert.EndsWith("\nc11", list.GetChild(11).GetComponentInChildren<Text>().text);

		// A row's button deletes its action on the server, taking 12 actions to 11 and leaving 11
		// rows plus the button. OnClickDeleteAll empties the server and leaves only the button.
		list.GetChild(0).GetComponentInChildren<Button>().onClick.Invoke();
		Play(1);
		Assert.Equal(12, list.childCount);
		Assert.Equal(11, AppSteroidServer.actions.Count);
		sample.OnClickDeleteAll();
		Play(1);
		Assert.Equal(1, list.childCount);
		Assert.Empty(AppSteroidServer.actions);
	}

	[Fact]
	public void U1_IPv4AddressAndHighByteFirstLayout()
	{
		// The reported address is either empty or parses as IPv4.
		string ip = Util.getIPAddress();
		Assert.True(ip == "" || IPAddress.Parse(ip).AddressFamily == AddressFamily.InterNetwork);
		// 0x01020304 lands as 1, 2, 3, 4 in bval0 to bval3, so bval0 holds the most significant
		// byte. 1f is IEEE 754 0x3F800000 and reads the same way as 3F 80 00 00.
		BytesDataLayout.BytesAndInt i = new BytesDataLayout.BytesAndInt { ival = 0x01020304 };
		Assert.Equal(new byte[] { 1, 2, 3, 4 }, new[] { i.bval0, i.bval1, i.bval2, i.bval3 });
		BytesDataLayout.BytesAndFloat f = new BytesDataLayout.BytesAndFloat { fval = 1f };
		Assert.Equal(new byte[] { 0x3f, 0x80, 0, 0 }, new[] { f.bval0, f.bval1, f.bval2, f.bval3 });
	}
}
