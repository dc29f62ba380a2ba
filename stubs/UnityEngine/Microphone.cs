// Stand-in for the Unity engine's Microphone: no devices until the host adds one with the samples it hears.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Microphone
	{
		public static string[] devices = new string[0];
		private static Dictionary<string, float[]> heard = new Dictionary<string, float[]>();
		private static HashSet<string> started = new HashSet<string>();

		public static void AddDevice(string deviceName, float[] samples)
		{
			List<string> names = new List<string>(devices);
			names.Add(deviceName);
			devices = names.ToArray();
			heard[deviceName] = samples;
		}

		/// <summary>
		/// 0 and 0: the device takes any rate.
		/// </summary>
		public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq)
		{
			minFreq = 0;
			maxFreq = 0;
		}

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			started.Add(deviceName);
			return new AudioClip(heard[deviceName]);
		}

		public static int GetPosition(string deviceName)
		{
			return started.Contains(deviceName) ? heard[deviceName].Length : 0;
		}
	}
}
