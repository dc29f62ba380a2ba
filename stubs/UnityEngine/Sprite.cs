// Stand-in for the Unity engine's Sprite: blank art.
namespace UnityEngine
{
	public class Sprite : Object
	{
	}
}
