// Stand-in for the Unity engine's Behaviour: the base of scripted and engine components.
namespace UnityEngine
{
	public class Behaviour : Component
	{
	}
}
