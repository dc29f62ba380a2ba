// Stand-in for the Unity engine's ExecuteInEditMode; no editor runs here.
using System;

namespace UnityEngine
{
	public class ExecuteInEditMode : Attribute
	{
	}
}
