// Stand-in for the Unity engine's Animation: named states, created on first use, that play as frames pass.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour, IEnumerable
	{
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get {
				if (!states.ContainsKey(name)) {
					states[name] = new AnimationState();
				}
				return states[name];
			}
		}

		/// <summary>
		/// Starts the state from its beginning and stops the others of its layer.
		/// </summary>
		public bool Play(string name)
		{
			AnimationState target = this[name];
			foreach (AnimationState s in states.Values) {
				if (s.layer == target.layer) {
					s.playing = false;
				}
			}
			target.playing = true;
			target.time = 0f;
			return true;
		}

		public void CrossFade(string name, float fadeLength)
		{
			Play(name);
		}

		public void Blend(string name, float targetWeight, float fadeLength)
		{
			this[name].playing = targetWeight > 0f;
		}

		public void Stop()
		{
			foreach (AnimationState s in states.Values) {
				s.playing = false;
			}
		}

		public bool IsPlaying(string name)
		{
			return this[name].playing;
		}

		public IEnumerator GetEnumerator()
		{
			return states.Values.GetEnumerator();
		}

		private void Update()
		{
			foreach (AnimationState s in states.Values) {
				if (s.playing) {
					s.time += Time.deltaTime;
					s.playing = s.wrapMode != WrapMode.Once || s.time < s.length;
				}
			}
		}
	}
}
