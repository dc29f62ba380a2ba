// Stand-in for the Unity engine's Random.
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random random = new System.Random();

		/// <summary>
		/// A float from min to max, both included.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}
}
