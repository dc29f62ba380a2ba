// Stand-in for Thread Ninja's MonoBehaviour extension that starts a routine as a background task.
using System.Collections;
using UnityEngine;

namespace CielaSpike
{
	public static class NinjaMonoBehaviourExtensions
	{
		public static NinjaTask StartCoroutineAsync(this MonoBehaviour behaviour, IEnumerator routine)
		{
			NinjaTask task = new NinjaTask(behaviour, routine);
			task.RunInBackground();
			return task;
		}
	}
}
