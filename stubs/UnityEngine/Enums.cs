// Stand-in for the Unity engine's enumerations that the game names.
namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android,
		IPhonePlayer
	}

	public enum ScreenOrientation
	{
		Portrait,
		LandscapeLeft,
		AutoRotation
	}

	public enum WrapMode
	{
		Default,
		Once,
		Loop
	}
}
