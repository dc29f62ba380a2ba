// Stand-in for the Unity engine's Input: the host sets the pointer, the acceleration and the gyro's attitude.
namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static Gyroscope gyro = new Gyroscope();
		private static bool held, down, up;

		public static bool GetMouseButton(int button)
		{
			return held;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return down;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return up;
		}

		/// <summary>
		/// Holds or releases the button; Down or Up is true for the next frame only.
		/// </summary>
		public static void SetMouseButton(bool pressed)
		{
			down = pressed && !held;
			up = !pressed && held;
			held = pressed;
		}

		internal static void EndFrame()
		{
			down = false;
			up = false;
		}

		internal static void Reset()
		{
			held = down = up = false;
			mousePosition = acceleration = new Vector3();
			gyro = new Gyroscope();
		}
	}
}
