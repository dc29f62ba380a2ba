// Stand-in for the host program that runs the Unity engine: it holds the scene's objects and plays one frame per call.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		private static ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();

		/// <summary>
		/// Plays one frame: pending Starts, Updates, due coroutines and work posted from other threads, then a
		/// requested level load.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (Component c in Live()) {
				if (!c.started && c.gameObject.activeInHierarchy) {
					c.started = true;
					c.Send("Start");
				}
			}
			foreach (Component c in Live()) {
				if (c.started && c.gameObject.activeInHierarchy) {
					c.Send("Update");
				}
			}
			foreach (Component c in Live()) {
				(c as MonoBehaviour)?.PlayCoroutines();
			}
			Action action;
			while (posted.TryDequeue(out action)) {
				action();
			}
			Input.EndFrame();
			if (Application.levelToLoad != null) {
				Application.loadedLevelName = Application.levelToLoad;
				Application.levelToLoad = null;
				foreach (GameObject go in objects.ToArray()) {
					if (!go.keepOnLoad && go.transform.parent == null) {
						go.DestroyTree();
					}
				}
			}
		}

		private static List<Component> Live()
		{
			List<Component> live = new List<Component>();
			foreach (GameObject go in objects.ToArray()) {
				live.AddRange(go.components.FindAll(c => !c.destroyed));
			}
			return live;
		}

		/// <summary>
		/// Runs the action on the frame's thread, in the next frame.
		/// </summary>
		public static void Post(Action action)
		{
			posted.Enqueue(action);
		}

		/// <summary>
		/// Destroys every object and sets the engine's state back to a new start.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) {
				go.DestroyTree();
			}
			posted.Clear();
			Time.time = 0f;
			Application.Reset();
			Input.Reset();
			PlayerPrefs.DeleteAll();
			Microphone.devices = new string[0];
		}
	}
}
