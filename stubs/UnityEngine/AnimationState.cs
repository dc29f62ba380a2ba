// Stand-in for the Unity engine's AnimationState: one named clip's layer, wrap mode, length and play state.
namespace UnityEngine
{
	public class AnimationState
	{
		public int layer;
		public WrapMode wrapMode;
		public float length = 1f;
		public float time;
		public bool playing;
	}
}
