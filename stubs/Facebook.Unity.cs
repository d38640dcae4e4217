// Stand-in for the Facebook sign-in SDK: FB.Init initializes it, and a login gets Answer, what the
// player gives in the login dialog (by default no error and not cancelled).
using System.Collections.Generic;

namespace Facebook.Unity
{
	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
	}

	public interface ILoginResult : IResult { }

	public class LoginResult : ILoginResult
	{
		public string Error { get; set; }
		public bool Cancelled { get; set; }
	}

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public static class FB
	{
		public static bool IsInitialized;
		public static LoginResult Answer = new LoginResult();
		public static void Init() { IsInitialized = true; }
		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) { callback(Answer); }
	}
}
