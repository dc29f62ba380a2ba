// Stand-in for the Unity engine's Application: level loads and quits are recorded for the host, which also sets the network and platform.
namespace UnityEngine
{
	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; }
		public static bool quitCalled { get; private set; }
		internal static string levelToLoad;

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static void Quit()
		{
			quitCalled = true;
			foreach (GameObject go in Host.objects.ToArray()) {
				go.SendMessage("OnApplicationQuit");
			}
		}

		internal static void Reset()
		{
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			platform = RuntimePlatform.LinuxPlayer;
			loadedLevelName = null;
			levelToLoad = null;
			quitCalled = false;
		}
	}
}
