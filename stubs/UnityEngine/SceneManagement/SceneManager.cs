// Stand-in for the Unity engine's UnityEngine.SceneManagement namespace, which the game imports but doesn't call.
namespace UnityEngine.SceneManagement
{
	internal static class SceneManager
	{
	}
}
