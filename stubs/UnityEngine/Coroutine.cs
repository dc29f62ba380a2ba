// Stand-in for the Unity engine's Coroutine: a routine stepped once a frame, or after its WaitForSeconds.
using System.Collections;

namespace UnityEngine
{
	public class Coroutine
	{
		private IEnumerator routine;
		internal float due;
		internal bool done;
		internal string methodName;

		internal Coroutine(IEnumerator routine)
		{
			this.routine = routine;
		}

		internal void Step()
		{
			done = done || !routine.MoveNext();
			WaitForSeconds wait = done ? null : routine.Current as WaitForSeconds;
			due = Time.time + (wait == null ? 0.0001f : wait.seconds);
		}
	}
}
