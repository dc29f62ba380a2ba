// Stand-in for NGUI's UIRoot: the UI's scaling settings, kept as set; nothing is drawn.
public class UIRoot : UnityEngine.MonoBehaviour
{
	public enum Scaling
	{
		Flexible,
		Constrained,
		FixedSize
	}

	public Scaling scalingStyle = Scaling.Flexible;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;
}
