// Stand-in for the AppSteroid SDK's FASUser: sign-up and log-in against the stand-in server.
using System;
using System.Collections.Generic;
using Cyvanix.AppSteroid.Managers;
using Cyvanix.AppSteroid.Models;
using UnityEngine;

namespace Cyvanix.AppSteroid
{
	public static class FASUser
	{
		public static User CurrentUser
		{
			get { return AppSteroidServer.loggedIn; }
		}

		public static void SignUp(string name, Action<User, Error> callback)
		{
			string id = AppSteroidServer.NewId();
			User user = new User { Id = id, Token = Guid.NewGuid().ToString(), Name = name ?? "user" + id };
			AppSteroidServer.users.Add(user);
			AppSteroidServer.saved.Add(new User { Id = user.Id, Token = user.Token, Name = user.Name });
			Host.Post(() => callback(user, null));
		}

		/// <summary>
		/// The users this device has signed up, oldest first, as the device stored them.
		/// </summary>
		public static List<User> LoadSignedUpUsers()
		{
			return new List<User>(AppSteroidServer.saved);
		}

		public static void LogIn(string id, string token, Action<Error> callback)
		{
			User user = AppSteroidServer.users.Find(u => u.Id == id && u.Token == token);
			if (user == null) {
				Host.Post(() => callback(new Error("unknown user or token")));
				return;
			}
			AppSteroidServer.loggedIn = user;
			Host.Post(() => callback(null));
		}
	}
}
