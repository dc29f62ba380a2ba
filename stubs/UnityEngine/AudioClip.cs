// Stand-in for the Unity engine's AudioClip: a buffer of samples.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		internal float[] samples;

		internal AudioClip(float[] samples)
		{
			this.samples = samples;
		}

		public bool GetData(float[] data, int offsetSamples)
		{
			Array.Clear(data, 0, data.Length);
			Array.Copy(samples, offsetSamples, data, 0, Math.Min(data.Length, samples.Length - offsetSamples));
			return true;
		}
	}
}
