using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Cyvanix.AppSteroid.Managers;
using Soomla.Store;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new engine, store, social server and game state, and logs to its own writer.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected StringWriter log = new StringWriter();
	private TextWriter console = Console.Out;

	protected GameTest()
	{
		Reset();
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Reset();
		Console.SetOut(console);
	}

	private static void Reset()
	{
		Host.Reset();
		SoomlaStore.Reset();
		AppSteroidServer.Reset();
		Constants.commUdpClient?.Close();
		Constants.commUdpClient = null;
		Constants.opponentip = null;
		Constants.IPADR_EXP_ADDRESS = "127.0.0.1";
		Constants.IS_ONLINE = false;
		Constants.iamSrv = true;
		Constants.serverip = "";
		SoomlaInitializer.initialized = false;
		CardboardSetting.cardboardEnable = true;
		Screen.width = 1000;
		Screen.height = 1000;
		foreach (string name in new[] { "seqNum", "lastReceivedSeqNum", "battleUdpClient", "battleOpponent" }) {
			FieldInfo f = typeof(IOSProxy).GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
			(f.GetValue(null) as UdpClient)?.Close();
			f.SetValue(null, f.FieldType == typeof(byte) ? (object)(byte)0 : null);
		}
		// A socket closed while another thread receives on it lets its port go a moment later.
		for (int i = 0; i < 200 && !(Free(Constants.IPADR_EXP_PORT) && Free(Constants.IPADR_RESP_PORT) && Free(Constants.RACK_COMM_PORT) && Free(Constants.COMM_PORT)); i++) {
			Thread.Sleep(10);
		}
	}

	protected static bool Free(int port)
	{
		try {
			new UdpClient(port).Close();
			return true;
		} catch (SocketException) {
			return false;
		}
	}

	protected static void Play(int frames, float deltaTime = 0.1f)
	{
		for (int i = 0; i < frames; i++) {
			Host.Frame(deltaTime);
		}
	}

	/// <summary>
	/// Plays frames until done, for at most 5 s of real time, leaving other threads room.
	/// </summary>
	protected static void PlayUntil(Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(5);
		while (!done() && DateTime.Now < end) {
			Thread.Sleep(5);
			Host.Frame(0.02f);
		}
		Assert.True(done());
	}

	/// <summary>
	/// A component on a new inactive object, so that its fields are set before SetActive(true) enables it.
	/// </summary>
	protected static T Make<T>(string name = "obj") where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go.AddComponent<T>();
	}

	protected static GameObject Child(Component parent, string name = "child")
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}

	/// <summary>
	/// A scroll window of the given rows, 10 high, with its cursor.
	/// </summary>
	protected static T Window<T>(int rows) where T : VRScrollWindow
	{
		T w = Make<T>(typeof(T).Name);
		w.scrollContent = Child(w);
		for (int i = 0; i < rows; i++) {
			Child(w.scrollContent.transform);
		}
		w.cursor = Child(w);
		w.contentHeight = 10;
		return w;
	}

	/// <summary>
	/// The table scene's menu manager, with its sound, menu and cardboard.
	/// </summary>
	protected static VRGUIManager Manager()
	{
		VRGUIManager m = Make<VRGUIManager>();
		m.gameObject.AddComponent<AudioSource>();
		m.vrMainMenu = Child(m, "menu");
		m.cardboard = m.gameObject.AddComponent<Cardboard>();
		m.gameObject.SetActive(true);
		return m;
	}

	protected static TitleBehavior Title()
	{
		TitleBehavior title = TitleScene.Build();
		Play(1);
		return title;
	}

	/// <summary>
	/// Racket commands loop back to the racket's own socket, where Sent reads them.
	/// </summary>
	protected static void Loop()
	{
		Constants.commUdpClient = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
		Constants.opponentip = (IPEndPoint)Constants.commUdpClient.Client.LocalEndPoint;
	}

	protected static List<byte[]> Sent(UdpClient udp = null)
	{
		udp = udp ?? Constants.commUdpClient;
		List<byte[]> packets = new List<byte[]>();
		Thread.Sleep(20);
		while (udp.Available > 0) {
			IPEndPoint from = null;
			packets.Add(udp.Receive(ref from));
		}
		return packets;
	}

	protected static List<int> Codes(List<byte[]> packets)
	{
		return packets.ConvertAll(p => (int)p[0]);
	}

	protected static void Press(float x, float y, bool pressed)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.SetMouseButton(pressed);
		Play(1, 0.04f);
	}

	/// <summary>
	/// The title's battle server, connected by this test's client.
	/// </summary>
	protected static UdpClient ConnectBattle()
	{
		TitleBehavior title = Title();
		title.startBattleServer();
		UdpClient client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
		byte[] connect = BTBattleCmd.createClientConnectCmd();
		client.Send(connect, connect.Length, "127.0.0.1", Constants.COMM_PORT);
		PlayUntil(() => client.Available > 0);
		return client;
	}
}
