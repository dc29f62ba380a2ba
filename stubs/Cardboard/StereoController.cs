// Stand-in for the Cardboard SDK's StereoController: a plain component; nothing is rendered.
public class StereoController : UnityEngine.MonoBehaviour
{
}
