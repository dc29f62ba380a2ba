// Stand-in for a screen of the AppSteroid SDK's own GUI: which one is shown, and what runs when it closes.
using System;

namespace Cyvanix.AppSteroid.Managers
{
	public class GUIScreen
	{
		public FASGui.Mode mode;
		internal Action onClose;
	}
}
