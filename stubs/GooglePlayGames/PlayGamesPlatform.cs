// Stand-in for the Google Play Games plug-in (sign-in and leaderboards); not the real library.
// No game service is reached: sign-in answers false, a score report answers false, the leaderboard shows nothing.
using System;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public PlayGamesLocalUser localUser { get; } = new PlayGamesLocalUser();

		public void ReportScore(long score, string board, Action<bool> callback) => callback(false);

		public void ShowLeaderboardUI() { }

		public void SignOut() { }
	}

	public class PlayGamesLocalUser
	{
		public bool authenticated => false;

		public void Authenticate(Action<bool> callback) => callback(false);
	}
}
