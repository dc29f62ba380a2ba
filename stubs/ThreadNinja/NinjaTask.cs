// Stand-in for Thread Ninja's task: runs a routine's steps on a background thread, and those between JumpToUnity and
// JumpBack on the frame's thread. A step that throws, as a receive on a closed socket does, ends it quietly.
using System;
using System.Collections;
using System.Threading;
using UnityEngine;

namespace CielaSpike
{
	public class NinjaTask
	{
		private MonoBehaviour owner;
		private IEnumerator routine;
		public TaskState State = TaskState.Init;

		public NinjaTask(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal void RunInBackground()
		{
			State = TaskState.Running;
			new Thread(() => {
				while (Next()) {
					if (routine.Current == Ninja.JumpToUnity) {
						Host.Post(() => {
							if (owner) {
								owner.StartCoroutine(OnFrame());
							} else {
								State = TaskState.Cancelled;
							}
						});
						return;
					}
				}
			}) { IsBackground = true }.Start();
		}

		private IEnumerator OnFrame()
		{
			while (Next()) {
				if (routine.Current == Ninja.JumpBack) {
					RunInBackground();
					yield break;
				}
				yield return routine.Current;
			}
		}

		private bool Next()
		{
			try {
				if (routine.MoveNext()) {
					return true;
				}
				State = TaskState.Done;
			} catch (Exception e) {
				Debug.Log("task ended: " + e.Message);
				State = TaskState.Error;
			}
			return false;
		}
	}
}
