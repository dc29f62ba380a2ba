// Stand-in for Thread Ninja's Ninja: the markers a routine yields to move between a background thread and the frame's thread.
namespace CielaSpike
{
	public static class Ninja
	{
		public static readonly object JumpToUnity = new object();
		public static readonly object JumpBack = new object();
	}
}
