// Stand-in for the Unity engine's BoxCollider.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
	}
}
