// Stand-in for the Unity engine's WaitForSeconds: holds a coroutine for that much frame time.
namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
