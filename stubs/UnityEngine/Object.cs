// Stand-in for the Unity engine's UnityEngine.Object: a destroyed object compares equal to null.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal bool keepOnLoad;

		public static implicit operator bool(Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b) {
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && !this;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)(Object)((GameObject)(Object)original).Copy(null);
		}

		/// <summary>
		/// Destroys at once and takes only a GameObject; Unity defers destruction to the end of the
		/// frame and also accepts components.
		/// </summary>
		public static void Destroy(Object obj)
		{
			((GameObject)obj).DestroyTree();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keepOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in new List<GameObject>(Host.objects)) {
				if (go.activeInHierarchy && go.GetComponent<T>() != null) {
					return go.GetComponent<T>();
				}
			}
			return null;
		}
	}
}
