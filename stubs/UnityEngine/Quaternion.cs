// Stand-in for the Unity engine's Quaternion.
using System;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>
		/// Degrees about z, then x, then y.
		/// </summary>
		public static Quaternion Euler(Vector3 euler)
		{
			double r = Math.PI / 360.0;
			float cx = (float)Math.Cos(euler.x * r), sx = (float)Math.Sin(euler.x * r);
			float cy = (float)Math.Cos(euler.y * r), sy = (float)Math.Sin(euler.y * r);
			float cz = (float)Math.Cos(euler.z * r), sz = (float)Math.Sin(euler.z * r);
			return new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz, cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
		}
	}
}
