// Stand-in for the Unity engine's AudioSource: no sound is made; it keeps what it plays.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}

		/// <summary>
		/// The samples playing now: the clip's while playing, else silence.
		/// </summary>
		public void GetOutputData(float[] samples, int channel)
		{
			if (isPlaying && clip != null) {
				clip.GetData(samples, 0);
			} else {
				System.Array.Clear(samples, 0, samples.Length);
			}
		}
	}
}
