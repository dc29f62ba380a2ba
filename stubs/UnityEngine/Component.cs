// Stand-in for the Unity engine's Component: a part of a GameObject that receives the engine's messages by name.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		internal MethodInfo Find(string methodName)
		{
			// The most derived declaration answers, whatever its access, as the engine finds messages.
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == methodName) {
						return m;
					}
				}
			}
			return null;
		}

		internal object Send(string methodName, object value = null)
		{
			MethodInfo m = Find(methodName);
			if (m == null || destroyed) {
				return null;
			}
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal virtual Component Clone()
		{
			Component copy = (Component)MemberwiseClone();
			copy.started = false;
			return copy;
		}
	}
}
