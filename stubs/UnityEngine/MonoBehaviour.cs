// Stand-in for the Unity engine's MonoBehaviour: a script component with coroutines played by the host's frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> coroutines = new List<Coroutine>();

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(routine);
			coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			Coroutine coroutine = StartCoroutine((IEnumerator)Send(methodName, value));
			coroutine.methodName = methodName;
			return coroutine;
		}

		public void StopCoroutine(string methodName)
		{
			coroutines.FindAll(c => c.methodName == methodName).ForEach(c => c.done = true);
		}

		internal void PlayCoroutines()
		{
			foreach (Coroutine coroutine in coroutines.ToArray()) {
				// Coroutines keep stepping here while the object is inactive; Unity stops them
				// when it is deactivated.
				if (!destroyed && Time.time >= coroutine.due) {
					coroutine.Step();
				}
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal override Component Clone()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.coroutines = new List<Coroutine>();
			return copy;
		}
	}
}
