// Stand-in for the Unity engine's RequireComponent: AddComponent adds the required component first.
using System;

namespace UnityEngine
{
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}
}
