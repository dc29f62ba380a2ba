// Stand-in for the Unity engine's UI Button: its onClick listeners run when it is invoked.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			private List<System.Action> listeners = new List<System.Action>();

			public void AddListener(System.Action call)
			{
				listeners.Add(call);
			}

			public void Invoke()
			{
				foreach (System.Action call in listeners.ToArray()) {
					call();
				}
			}
		}

		internal override Component Clone()
		{
			Button copy = (Button)base.Clone();
			copy.onClick = new ButtonClickedEvent();
			return copy;
		}
	}
}
