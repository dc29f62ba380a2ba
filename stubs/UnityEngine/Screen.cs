// Stand-in for the Unity engine's Screen: a size the host sets and the settings the game makes.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static ScreenOrientation orientation;
		public static bool fullScreen;
		public static int sleepTimeout;
	}
}
