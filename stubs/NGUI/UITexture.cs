// Stand-in for NGUI's UITexture: a plain component; nothing is drawn.
public class UITexture : UnityEngine.MonoBehaviour
{
}
