// Starts the title scene as the engine would, presses the button named by the first argument and plays frames
// until a level loads, the error dialog shows, the shop opens or 30 s pass.
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length < 1) {
			Console.WriteLine("usage: <button: onClickServerBtn, onClickClientBtn, onClick1PPlayBtn, onClickOnlinePlayBtn, onClick2PPlayBtn, startBattleServer or onClickShopBtn> [explore address]");
			return 2;
		}
		Constants.IPADR_EXP_ADDRESS = args.Length > 1 ? args[1] : "127.0.0.1";
		TitleBehavior title = TitleScene.Build();
		Host.Frame(0.02f);
		title.gameObject.SendMessage(args[0]);
		Stopwatch clock = Stopwatch.StartNew();
		while (Application.loadedLevelName == null && !title.dialog.enable && !title.vrShopMenu.activeSelf && clock.Elapsed.TotalSeconds < 30) {
			Thread.Sleep(20);
			Host.Frame(0.02f);
		}
		Console.WriteLine("level: " + Application.loadedLevelName + ", error dialog: " + title.dialog.enable + ", shop: " + title.vrShopMenu.activeSelf);
		Console.WriteLine("IS_ONLINE: " + Constants.IS_ONLINE + ", iamSrv: " + Constants.iamSrv + ", serverip: " + Constants.serverip + ", opponentip: " + Constants.opponentip);
		return 0;
	}
}
