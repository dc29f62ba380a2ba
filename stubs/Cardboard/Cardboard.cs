// Stand-in for the Cardboard SDK's Cardboard: keeps whether VR mode is on; no headset is driven.
public class Cardboard : UnityEngine.MonoBehaviour
{
	public bool VRModeEnabled = true;
}
