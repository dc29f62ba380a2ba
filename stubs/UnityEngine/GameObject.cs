// Stand-in for the Unity engine's GameObject: a named, taggable holder of components in the host's scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) {
				Notify(value ? "OnEnable" : "OnDisable");
			}
		}

		private void Notify(string message)
		{
			foreach (Component c in components.ToArray()) {
				c.Send(message);
			}
			foreach (Transform child in transform.children.ToArray()) {
				if (child.gameObject.active) {
					child.gameObject.Notify(message);
				}
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(required.type.Name) == null) {
					AddComponent(required.type);
				}
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			// Awake runs here even while the object is inactive; Unity waits until the object
			// first becomes active.
			c.Send("Awake");
			if (activeInHierarchy) {
				c.Send("OnEnable");
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return default(T);
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			// Inactive children are searched here too; by default Unity's search skips components
			// on inactive objects.
			for (int i = 0; found == null && i < transform.childCount; i++) {
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray()) {
				c.Send(methodName, value);
			}
		}

		/// <summary>
		/// Matches the whole name only; Unity also accepts a slash-separated path through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Host.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Host.objects.Find(go => go.tag == tag && go.activeInHierarchy);
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name + (parent == null ? "(Clone)" : ""));
			copy.tag = tag;
			copy.active = active;
			copy.transform.SetParent(parent);
			// Rotation is not copied, so a copy keeps the identity rotation; Unity's Instantiate
			// copies it.
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.GetRange(1, components.Count - 1)) {
				Component clone = c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				clone.Send("Awake");
				if (copy.activeInHierarchy) {
					clone.Send("OnEnable");
				}
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}

		internal void DestroyTree()
		{
			if (destroyed) {
				return;
			}
			if (activeInHierarchy) {
				Notify("OnDisable");
			}
			active = false;
			foreach (Transform child in transform.children.ToArray()) {
				child.gameObject.DestroyTree();
			}
			foreach (Component c in components.ToArray()) {
				c.Send("OnDestroy");
				c.destroyed = true;
			}
			destroyed = true;
			transform.SetParent(null);
			Host.objects.Remove(this);
		}
	}
}
