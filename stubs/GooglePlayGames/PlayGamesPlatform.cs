// Stand-in for the Google Play Games plug-in (a sign-in service, not rebuilt): Activate makes it
// Social.Active, its user's Authenticate signs in and answers true, ReportProgress records and prints the
// achievement and its progress, SignOut signs out.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static bool DebugLogEnabled { get; set; }

		readonly User user = new User();

		/// <summary>Achievement ids with their progress, in the order reported, for the host to read.</summary>
		public readonly List<KeyValuePair<string, double>> reported = new List<KeyValuePair<string, double>>();

		public static PlayGamesPlatform Activate()
		{
			PlayGamesPlatform platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}

		public ILocalUser localUser { get { return user; } }

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			reported.Add(new KeyValuePair<string, double>(achievementID, progress));
			Debug.Log("Play Games: " + achievementID + " at " + progress);
			callback(user.authenticated);
		}

		public void SignOut() { user.authenticated = false; }

		class User : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				callback(true);
			}
		}
	}
}
