// Stand-in for the Unity engine's Canvas; nothing is drawn.
namespace UnityEngine
{
	public class Canvas : Behaviour
	{
		public float scaleFactor = 1f;
	}
}
