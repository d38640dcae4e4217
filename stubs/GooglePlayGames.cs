// Stand-in for the Google Play Games sign-in service: there is no account to check here, so its
// local user signs in whenever asked.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();
		public static void Activate() { Social.Active = Instance; }
		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get; private set; }
		public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
		public void SignOut() { authenticated = false; }
	}
}

namespace GooglePlayGames.BasicApi { }
namespace GooglePlayGames.BasicApi.Quests { }
namespace GooglePlayGames.BasicApi.SavedGame { }
namespace GooglePlayGames.BasicApi.Multiplayer { }
