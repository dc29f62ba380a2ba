// Stand-in for the Unity engine's Gyroscope: an attitude the host sets.
namespace UnityEngine
{
	public class Gyroscope
	{
		public Quaternion attitude = new Quaternion(0f, 0f, 0f, 1f);
	}
}
