// Stand-in for the games service's plug-in (GooglePlayGames): signing out and a stage's leaderboard.
// The service cannot be had here; each call prints one line.
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform ();

		public void SignOut ()
		{
			Social.localUser.authenticated = false;
			System.Console.WriteLine ("games service: signed out");
		}

		public void ShowLeaderboardUI (string leaderboardId) { Social.Show ("leaderboard " + leaderboardId); }
	}
}
