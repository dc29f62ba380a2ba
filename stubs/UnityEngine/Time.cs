// Stand-in for the Unity engine's Time: the frame's delta time and the time played, set by the host.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}
}
