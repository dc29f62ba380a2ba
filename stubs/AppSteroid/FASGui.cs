// Stand-in for the AppSteroid SDK's FASGui: records the screen shown instead of showing it.
using System;
using Cyvanix.AppSteroid.Managers;
using Cyvanix.AppSteroid.Models;
using UnityEngine;

namespace Cyvanix.AppSteroid
{
	public static class FASGui
	{
		public enum Mode
		{
			NOTIFICATIONS,
			RANKING,
			INVITATION,
			FRIEND,
			PORTRAIT,
			CLOSE
		}

		public static GUIScreen Shown
		{
			get { return AppSteroidServer.shown; }
		}

		public static void ShowGUI(Mode mode, string path, Mode closeMode, bool unused, Action onClose)
		{
			AppSteroidServer.shown = new GUIScreen { mode = mode, onClose = onClose };
		}

		/// <summary>
		/// The player closes the screen shown.
		/// </summary>
		public static void CloseGUI()
		{
			GUIScreen screen = AppSteroidServer.shown;
			AppSteroidServer.shown = null;
			if (screen != null && screen.onClose != null) {
				screen.onClose();
			}
		}

		public static void HasNotifcations(Action<bool> callback)
		{
			User user = FASUser.CurrentUser;
			bool has = user != null && AppSteroidServer.notified.Contains(user.Id);
			Host.Post(() => callback(has));
		}
	}
}
