// Stand-in for the AppSteroid SDK's FASUserAction: the logged-in user's actions held by the stand-in server.
using System;
using System.Collections.Generic;
using Cyvanix.AppSteroid.Managers;
using Cyvanix.AppSteroid.Models;
using UnityEngine;

namespace Cyvanix.AppSteroid
{
	public static class FASUserAction
	{
		public enum Type
		{
			SNS_PERMISSION,
			SNS_POST,
			CUSTOM
		}

		public const int PAGE_SIZE = 10;

		/// <summary>
		/// Pages start at 1.
		/// </summary>
		public static void FetchAllUserActions(uint page, bool unused, Action<IList<UserAction>, ListMeta, Error> callback)
		{
			if (FASUser.CurrentUser == null) {
				Host.Post(() => callback(null, null, new Error("not logged in")));
				return;
			}
			List<UserAction> mine = AppSteroidServer.actions.FindAll(a => a.user == FASUser.CurrentUser);
			int first = (int)(page - 1) * PAGE_SIZE;
			List<UserAction> onPage = mine.GetRange(Math.Min(first, mine.Count), Math.Max(0, Math.Min(PAGE_SIZE, mine.Count - first)));
			ListMeta meta = new ListMeta { NextPage = first + PAGE_SIZE < mine.Count ? page + 1 : (uint?)null };
			Host.Post(() => callback(onPage, meta, null));
		}

		public static void DeleteUserAction(string id, Action<Error> callback)
		{
			int removed = AppSteroidServer.actions.RemoveAll(a => a.Id == id && a.user == FASUser.CurrentUser);
			Host.Post(() => callback(removed == 0 ? new Error("no user action " + id) : null));
		}

		public static void DeleteAllUserActions(Action<Error> callback)
		{
			AppSteroidServer.actions.RemoveAll(a => a.user == FASUser.CurrentUser);
			Host.Post(() => callback(null));
		}
	}
}
