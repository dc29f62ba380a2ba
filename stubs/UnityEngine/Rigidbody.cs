// Stand-in for the Unity engine's Rigidbody; no physics runs here.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
	}
}
